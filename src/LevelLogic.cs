/*
 * Lays out a level's track from the current achievement number, then at the end of a run decides
 * whether that achievement's goals were met and shows either a completed or an incomplete menu.
 * Start finds the vehicle's GameLogics and CarCollisionTester by the vehicle name in Constants. It
 * then picks one of three achievement bands to enable extra tracks, place the end point and
 * ground, and set maxWayPoint. checkIfCompleted asks checkAcheivement, which reads HUD lives and
 * gems, the collision count and the vehicle name. On failure checkAcheivement fills the
 * lost-condition rows through the message helpers; on success checkIfCompleted raises the saved
 * progress. checkAcheivement reads collisionInfo, which Start overwrites, so Start must run first.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLogic : MonoBehaviour
{
	/// <summary>
	/// Hidden at first; checkIfCompleted activates one of these two menus depending on the result.
	/// </summary>
	public GameObject completedMenu;
	public GameObject inCompleteMenu;
	/// <summary>
	/// checkIfCompleted sets this to "You have earned  'name'", with the name taken from
	/// Constants.Achievements.
	/// </summary>
	public UILabel completeText;
	public UILabel compliment;
	public UILabel inCompleteText;
	/// <summary>
	/// Start sets this to true, and checkIfCompleted replaces it with the result of
	/// checkAcheivement.
	/// </summary>
	public bool acheivementCompleted;
	/// <summary>
	/// Zero-based copy of Constants.currentAcheivementNumber. It chooses the track band and indexes
	/// Constants.Achievements; for example, achievement 6 becomes 5, which falls in the second
	/// band.
	/// </summary>
	public int currentAcheivementNumber;
	/// <summary>
	/// checkIfCompleted draws index 0, 1 or 2, so at least three entries are needed.
	/// </summary>
	public string[] compliments;
	public HUDValues hud;
	public CarCollisionTester collisionInfo;
	public GameLogics gameLogic;
	/// <summary>
	/// Entries 0 and 1 are switched on for the later bands, so two are needed once the number
	/// reaches 5.
	/// </summary>
	public GameObject[] additionalTracks;
	/// <summary>
	/// Indexed 0 to 2 by band, like wayPointAdditions. Index 0 is read on every Start, even when no
	/// band matches.
	/// </summary>
	public float[] groundYAddition;
	public GameObject ground;
	public int[] wayPointAdditions;
	public GameObject endPoint;
	public UISprite WonBadge;
	public UISprite LostBadge;
	public GameObject EmptyMsg;
	/// <summary>
	/// Rows of the failure list, each with children named "Sprite" and "Label". At least four are
	/// needed because EmptyMsgUI and fourMsgUI touch indices 0 to 3.
	/// </summary>
	public GameObject[] LostConditions;
	/// <summary>
	/// Sprite names that the message helpers give to a row for a met condition (tick) and a missed
	/// one (cross).
	/// </summary>
	public string TickSpriteName = "tick-box";
	public string CrossSpriteName = "cross-box";
	
	public void Start()
	{
		// Both components come from the GameObject named Constants.currentVehicleName. If no
		// object has that name, Find returns null and the GetComponent call throws.
		gameLogic = (GameLogics)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(GameLogics));
		collisionInfo = (CarCollisionTester)GameObject.Find(Constants.currentVehicleName).GetComponent(typeof(CarCollisionTester));
		acheivementCompleted = true;
		// Constants holds a one-based number, so subtracting 1 gives the index used by the bands
		// and by Constants.Achievements.
		currentAcheivementNumber = Constants.currentAcheivementNumber - 1;
		// Default height for numbers outside 0 to 25, such as a stored 0 that becomes -1. In that
		// case no branch runs, so the tracks, end point and maxWayPoint stay as they were, and
		// only the ground moves.
		float yvalue = groundYAddition[0];
		// Band for achievements 1 to 5: base track only, with the end point at x = -13.1.
		if (currentAcheivementNumber >= 0 && currentAcheivementNumber <= 4)
		{
			yvalue = groundYAddition[0];
			endPoint.transform.position = new Vector3(-13.1f, yvalue, 0);
			gameLogic.maxWayPoint = wayPointAdditions[0];
		}
		else if (currentAcheivementNumber >= 5 && currentAcheivementNumber <= 12)
		{
			// Band for achievements 6 to 13: the first extra track is enabled and the end point
			// moves to x = 0.
			additionalTracks[0].SetActive(true);
			yvalue = groundYAddition[1];
			endPoint.transform.position = new Vector3(0, yvalue, 0);
			gameLogic.maxWayPoint = wayPointAdditions[1];
		}
		else if (currentAcheivementNumber >= 13 && currentAcheivementNumber <= 25)
		{
			// Band for achievements 14 to 26: both extra tracks are enabled and the second band's
			// settings are replaced by index 2.
			additionalTracks[0].SetActive(true);
			additionalTracks[1].SetActive(true);
			yvalue = groundYAddition[2];
			endPoint.transform.position = new Vector3(0, yvalue, 0);
			gameLogic.maxWayPoint = wayPointAdditions[2];
		}
		// Only the ground's Y changes; its x and z are kept.
		ground.transform.position = new Vector3(ground.transform.position.x, yvalue, ground.transform.position.z);
	}
	
	public void checkIfCompleted()
	{
		acheivementCompleted = checkAcheivement();
		if (acheivementCompleted)
		{
			// The integer overload excludes its upper bound, so the result is 0, 1 or 2.
			compliment.text = compliments[UnityEngine.Random.RandomRange(0, 3)];
			completeText.text = "You have earned ";
			completeText.text = completeText.text + " '" + Constants.Achievements[currentAcheivementNumber] + "'";
			// The won badge copies whatever sprite the HUD badge shows at this moment.
			WonBadge.spriteName = hud.badgeSprite.spriteName;
			completedMenu.SetActive(true);
			// Saved progress holds the highest one-based achievement finished, and a missing key
			// reads as 0. If the saved value is 7, finishing 5 leaves it at 7, while finishing 9
			// stores 9.
			int achievementLevel = PlayerPrefs.GetInt("AcheivementsCompleted");
			if (achievementLevel < Constants.currentAcheivementNumber)
			{
				PlayerPrefs.SetInt("AcheivementsCompleted", Constants.currentAcheivementNumber);
			}
		}
		else
		{
			// By this point checkAcheivement has already filled the condition rows shown on this
			// menu.
			LostBadge.spriteName = hud.badgeSprite.spriteName;
			inCompleteMenu.SetActive(true);
		}
	}
	
	public bool checkAcheivement()
	{
		// Uses the one-based number directly, unlike Start. Numbers 1, 2 and anything outside 3 to
		// 25, including 26, take the unconditional success branches.
		int condition = Constants.currentAcheivementNumber;
		if (condition == 1)
		{
			return true;
		}
		else if (condition == 2)
		{
			return true;
		}
		else if (condition == 3)
		{
			// A zero minor-collision count is what the player sees as "Full passengers power".
			if (collisionInfo.minorColls == 0)
			{
				return true;
			}
			else
			{
				// With a single condition, reaching this branch means it failed, so the row always
				// gets a cross.
				OneMsgUI("Full passengers power", false);
				return false;
			}
		}
		else if (condition == 4)
		{
			if (hud.life >= 2)
			{
				return true;
			}
			else
			{
				OneMsgUI("2x lives remaining", false);
				return false;
			}
		}
		else if (condition == 5)
		{
			// Each flag is worked out again for its own row, so the list marks met parts with a
			// tick and missed ones with a cross. For example, 0 collisions with 1 life gives a
			// tick then a cross.
			if (collisionInfo.minorColls == 0 && hud.life >= 2)
			{
				return true;
			}
			else
			{
				TwoMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "2x Lives Remaining", (hud.life >= 2));
				return false;
			}
		}
		else if (condition == 6)
		{
			if (collisionInfo.minorColls == 0 && hud.life >= 3)
			{
				return true;
			}
			else
			{
				TwoMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "3x Lives Remaining", (hud.life >= 3));
				return false;
			}
		}
		else if (condition == 7)
		{
			if (collisionInfo.minorColls == 0 && hud.gem >= 120)
			{
				return true;
			}
			else
			{
				TwoMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "120 Gems in count", (hud.gem >= 120));
				return false;
			}
		}
		else if (condition == 8)
		{
			if (hud.life >= 2 && hud.gem >= 140)
			{
				return true;
			}
			else
			{
				TwoMsgUI("2x Lives Remaining", (hud.life >= 2), "140 Gems in count", (hud.gem >= 140));
				return false;
			}
		}
		else if (condition == 9)
		{
			if (hud.life >= 2 && hud.gem >= 160 && collisionInfo.minorColls == 0)
			{
				return true;
			}
			else
			{
				ThreeMsgUI("2x Lives Remaining", (hud.life >= 2), "160 Gems in count", (hud.gem >= 160), "Full passengers power", (collisionInfo.minorColls == 0));
				return false;
			}
		}
		else if (condition == 10)
		{
			// Vehicle goals compare against exact internal names, while the row labels show a
			// different display name, such as "Van Rider".
			if (collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Van")
			{
				return true;
			}
			else
			{
				TwoMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "Played with Van Rider", (Constants.currentVehicleName == "Van"));
				return false;
			}
		}
		else if (condition == 11)
		{
			if (hud.life >= 2 && Constants.currentVehicleName == "Van")
			{
				return true;
			}
			else
			{
				TwoMsgUI("2x Lives Remaining", (hud.life >= 2), "Played with Van Rider", (Constants.currentVehicleName == "Van"));
				return false;
			}
		}
		else if (condition == 12)
		{
			if (collisionInfo.minorColls == 0 && hud.gem >= 160 && Constants.currentVehicleName == "Van")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "160 Gems in count", (hud.gem >= 160), "Played with Van Rider", (Constants.currentVehicleName == "Van"));
				return false;
			}
		}
		else if (condition == 13)
		{
			if (hud.life >= 2 && hud.gem >= 180 && Constants.currentVehicleName == "Van")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("2x Lives Remaining", (hud.life >= 2), "180 Gems in count", (hud.gem >= 180), "Played with Van Rider", (Constants.currentVehicleName == "Van"));
				return false;
			}
		}
		else if (condition == 14)
		{
			if (Constants.currentVehicleName == "Lord_Bruno")
			{
				return true;
			}
			else
			{
				// The comparison is false on this branch, so the row always shows a cross.
				OneMsgUI("Played with Lord Bruno", (Constants.currentVehicleName == "Lord_Bruno"));
				return false;
			}
		}
		else if (condition == 15)
		{
			if (collisionInfo.minorColls == 0 && hud.gem >= 200 && Constants.currentVehicleName == "Lord_Bruno")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "200 Gems in count", (hud.gem >= 200), "Played with Lord Bruno", (Constants.currentVehicleName == "Lord_Bruno"));
				return false;
			}
		}
		else if (condition == 16)
		{
			if (hud.life >= 2 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Lord_Bruno")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("2x Lives remaining", (hud.life >= 2), "Full passengers power", (collisionInfo.minorColls == 0), "Played with Lord Bruno", (Constants.currentVehicleName == "Lord_Bruno"));
				return false;
			}
		}
		else if (condition == 17)
		{
			if (hud.life >= 2 && hud.gem >= 250 && Constants.currentVehicleName == "Lord_Bruno")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("2x Lives remaining", (hud.life >= 2), "250 Gems in count", (hud.gem >= 250), "Played with Lord Bruno", (Constants.currentVehicleName == "Lord_Bruno"));
				return false;
			}
		}
		else if (condition == 18)
		{
			if (hud.life >= 2 && Constants.currentVehicleName == "Lamborghini_350GT")
			{
				return true;
			}
			else
			{
				TwoMsgUI("2x Lives remaining", (hud.life >= 2), "Played with Lambor Sprint", (Constants.currentVehicleName == "Lamborghini_350GT"));
				return false;
			}
		}
		else if (condition == 19)
		{
			if (collisionInfo.minorColls == 0 && hud.gem >= 300 && Constants.currentVehicleName == "Lamborghini_350GT")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "300 Gems in count", (hud.gem >= 300), "Played with Lambor Sprint", (Constants.currentVehicleName == "Lamborghini_350GT"));
				return false;
			}
		}
		else if (condition == 20)
		{
			if (collisionInfo.minorColls == 0 && hud.life >= 3 && Constants.currentVehicleName == "Lamborghini_350GT")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("Full passengers power", (collisionInfo.minorColls == 0), "3x Lives remaining", (hud.life >= 3), "Played with Lambor Sprint", (Constants.currentVehicleName == "Lamborghini_350GT"));
				return false;
			}
		}
		else if (condition == 21)
		{
			if (hud.gem >= 300 && hud.life >= 3 && Constants.currentVehicleName == "Lamborghini_350GT")
			{
				return true;
			}
			else
			{
				ThreeMsgUI("300 Gems in count", (hud.gem >= 300), "3x Lives remaining", (hud.life >= 3), "Played with Lambor Sprint", (Constants.currentVehicleName == "Lamborghini_350GT"));
				return false;
			}
		}
		else if (condition == 22)
		{
			if (hud.life >= 3 && Constants.currentVehicleName == "Aston_Martin_DB5")
			{
				return true;
			}
			else
			{
				TwoMsgUI("3x Lives remaining", (hud.life >= 3), "Played with Stallion-XV", (Constants.currentVehicleName == "Aston_Martin_DB5"));
				return false;
			}
		}
		else if (condition == 23)
		{
			if (hud.gem >= 350 && hud.life >= 2 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Aston_Martin_DB5")
			{
				return true;
			}
			else
			{
				// Four conditions use all four rows through fourMsgUI.
				fourMsgUI("350 Gems in count", (hud.gem >= 350), "2x Lives remaining", (hud.life >= 2), "Full passengers power", (collisionInfo.minorColls == 0), "Played with Stallion-XV", (Constants.currentVehicleName == "Aston_Martin_DB5"));
				return false;
			}
		}
		else if (condition == 24)
		{
			if (hud.gem >= 500 && Constants.currentVehicleName == "Aston_Martin_DB5")
			{
				return true;
			}
			else
			{
				TwoMsgUI("500 Gems in count", (hud.gem >= 500), "Played with Stallion-XV", (Constants.currentVehicleName == "Aston_Martin_DB5"));
				return false;
			}
		}
		else if (condition == 25)
		{
			if (hud.gem >= 400 && hud.life >= 3 && collisionInfo.minorColls == 0 && Constants.currentVehicleName == "Aston_Martin_DB5")
			{
				return true;
			}
			else
			{
				fourMsgUI("400 Gems in count", (hud.gem >= 400), "3x Lives remaining", (hud.life >= 3), "Full passengers power", (collisionInfo.minorColls == 0), "Played with Stallion-XV", (Constants.currentVehicleName == "Aston_Martin_DB5"));
				return false;
			}
		}
		else
		{
			// Achievements with no listed goals succeed and show no condition rows.
			return true;
		}
	}
	
	/// <summary>
	/// Resets the failure list: all four rows are hidden and the empty-message object is shown
	/// instead.
	/// </summary>
	public void EmptyMsgUI()
	{
		for (int i = 0; i < 4; i++)
		{
			LostConditions[i].SetActive(false);
		}
		EmptyMsg.SetActive(true);
	}
	
	/// <summary>
	/// Fills only row 0; rows 1 to 3 keep whatever active state they already had. The children are
	/// found by name, so renaming "Sprite" or "Label" in the prefab makes FindChild return null and
	/// the GetComponent call throw.
	/// </summary>
	public void OneMsgUI(string Msg, bool Condi1)
	{
		EmptyMsg.SetActive(false);
		LostConditions[0].SetActive(true);
		var spriteTrans = LostConditions[0].transform.FindChild("Sprite");
		var labelTrans = LostConditions[0].transform.FindChild("Label");
		UISprite spriteObj = (UISprite)(spriteTrans.GetComponent(typeof(UISprite)));
		UILabel labelObj = (UILabel)(labelTrans.GetComponent(typeof(UILabel)));
		if (Condi1)
		{
			spriteObj.spriteName = TickSpriteName;
		}
		else
		{
			spriteObj.spriteName = CrossSpriteName;
		}
		labelObj.text = Msg;
	}
	
	/// <summary>
	/// Fills rows 0 and 1; the index chooses which message and flag pair goes to each row. Rows 2
	/// and 3 are left untouched.
	/// </summary>
	public void TwoMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2)
	{
		EmptyMsg.SetActive(false);
		for (int i = 0; i < 2; i++)
		{
			LostConditions[i].SetActive(true);
			var spriteTrans = LostConditions[i].transform.FindChild("Sprite");
			var labelTrans = LostConditions[i].transform.FindChild("Label");
			UISprite spriteObj = (UISprite)(spriteTrans.GetComponent(typeof(UISprite)));
			UILabel labelObj = (UILabel)(labelTrans.GetComponent(typeof(UILabel)));
			if (i == 0)
			{
				if (Condi1)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg1;
			}
			else if (i == 1)
			{
				if (Condi2)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg2;
			}
		}
	}
	
	/// <summary>
	/// Same pattern as TwoMsgUI across rows 0 to 2, with row 3 left as it was.
	/// </summary>
	public void ThreeMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3)
	{
		EmptyMsg.SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			LostConditions[i].SetActive(true);
			var spriteTrans = LostConditions[i].transform.FindChild("Sprite");
			var labelTrans = LostConditions[i].transform.FindChild("Label");
			UISprite spriteObj = (UISprite)(spriteTrans.GetComponent(typeof(UISprite)));
			UILabel labelObj = (UILabel)(labelTrans.GetComponent(typeof(UILabel)));
			if (i == 0)
			{
				if (Condi1)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg1;
			}
			else if (i == 1)
			{
				if (Condi2)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg2;
			}
			else if (i == 2)
			{
				if (Condi3)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg3;
			}
		}
	}
	
	/// <summary>
	/// Fills all four rows in order, so every slot of LostConditions must exist and have both named
	/// children.
	/// </summary>
	public void fourMsgUI(string Msg1, bool Condi1, string Msg2, bool Condi2, string Msg3, bool Condi3, string Msg4, bool Condi4)
	{
		EmptyMsg.SetActive(false);
		for (int i = 0; i < 4; i++)
		{
			LostConditions[i].SetActive(true);
			var spriteTrans = LostConditions[i].transform.FindChild("Sprite");
			var labelTrans = LostConditions[i].transform.FindChild("Label");
			UISprite spriteObj = (UISprite)(spriteTrans.GetComponent(typeof(UISprite)));
			UILabel labelObj = (UILabel)(labelTrans.GetComponent(typeof(UILabel)));
			if (i == 0)
			{
				if (Condi1)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg1;
			}
			else if (i == 1)
			{
				if (Condi2)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg2;
			}
			else if (i == 2)
			{
				if (Condi3)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg3;
			}
			else if (i == 3)
			{
				if (Condi4)
				{
					spriteObj.spriteName = TickSpriteName;
				}
				else
				{
					spriteObj.spriteName = CrossSpriteName;
				}
				labelObj.text = Msg4;
			}
		}
	}
}
