/// <summary>
/// Eight character animation states, from Idle through Shoot and Reload to Die.
/// </summary>
public enum AnimationType {
	Idle,
	Walk,
	Run,
	Crouch,
	Jump,
	Shoot,
	Reload,
	Die
}
