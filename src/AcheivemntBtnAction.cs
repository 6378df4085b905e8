/*
 * Achievement list button that reads its index from the text after the first underscore in its
 * GameObject name, locks itself when that index is beyond the next unfinished achievement, and
 * highlights itself while it matches the shared current selection.
 */
using UnityEngine;

public class AcheivemntBtnAction : MonoBehaviour {
	
	public UISprite disableWidget;
	public UISprite selectedWidget;
	public int number;
	
	void Start () {
		
		var tempName = this.gameObject.name.Split("_"[0]);
		number = int.Parse(tempName[1]);
		// With 2 achievements completed, buttons 1 to 3 stay clickable and button 4 onward loses
		// its collider.
		if(number > (Constants.acheivementsCompleted + 1)){
			collider.enabled = false;
			disableWidget.active = true;
		}
	}
	
	void Update () {
		
		if(number == Constants.currentAcheivementNumber)
			selectedWidget.active = true;
		else
			selectedWidget.active = false;
	}
	
	void BtnOnClick(){
	
		var tempName = this.gameObject.name.Split("_"[0]);
		var num = int.Parse(tempName[1]);
		Constants.currentAcheivementNumber = num;
	}
}
