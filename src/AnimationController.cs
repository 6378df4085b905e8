/*
 * Each method sets one of the Animator's Left, Right and Center bools true and clears the other
 * two, so no two direction flags are set at once.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	public Animator animator;
	
	void moveRight(){
		animator.SetBool ("Right", true);
		animator.SetBool ("Left", false);
		animator.SetBool ("Center", false);
	}
	
	void moveLeft(){
		animator.SetBool ("Left", true);
		animator.SetBool ("Right", false);
		animator.SetBool ("Center", false);
	}
	
	void inCenter(){
		animator.SetBool ("Center", true);
		animator.SetBool ("Left", false);
		animator.SetBool ("Right", false);
	}
}
