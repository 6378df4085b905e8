using UnityEngine;

/// <summary>
/// The value order 0 to 6 matches the numbers in the comments, so reordering changes the integer
/// values.
/// </summary>
public enum ControlState {
	WaitingForFirstTouch, 			//0. Need to make sure we're at 0 fingers 
	WaitingForSecondTouch,			//1. Waiting for the second touch
	MovingCharacter,				//2. Moving the character while Waiting for Movement (either one or two fingers)
	WaitingForMovement,				//3. Waiting for a finger to move, but both fingers are down
	ZoomingCamera,					//4. Pinch
	RotatingCamera,					//5. Twist
	WaitingForNoFingers				//6. Need to make sure we're at 0 fingers
}
