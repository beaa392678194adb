/// <summary>
/// Shared enumerations for animation rig type, navigation view, target motion, hitbox limbs, AI
/// states, camera modes and named input buttons.
/// </summary>
public enum AnimationType
{
	Humanoid,
	Generic
}

public enum NavMode
{
	Third,
	Cockpit,
	None
}

public enum TargetBehavior
{
	Static,
	Moving,
	Flying
}

public enum HitboxFrom
{
	LeftArm,
	RightArm,
	BothArms,
	LeftLeg,
	RightLeg,
	BothLegs
}

public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition,
}

public enum TPCameraMode
{
	FreeDirectional,
	FixedAngle,
	FixedPoint
}

public enum InputName
{
	A,
	B,
	X,
	Y,
	L,
	RB,
	LB,
	RT,
	LT,
	LeftStickClick,
	RightStickClick,
	Start,
	Back,
	K
}
