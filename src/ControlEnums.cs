/*
 * Declares two serializable enums: one naming the X, Y and Z axes, one naming control states.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}

[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}
