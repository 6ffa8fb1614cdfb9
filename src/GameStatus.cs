/// <summary>
/// The states a level can be in, from playing and paused to cleared or failed.
/// </summary>
public enum GameStatus {
	defaultStatus,
	Resume,
	Delay,
	Playing,
	Pause,
	Restart,
	Failed,
	Clear
}
