/// <summary>
/// 游戏状态. Normal comes first: the loading screen runs under it, and LoadObj sets Setup once
/// every road piece is spawned.
/// </summary>
public class GameState {
	public enum _currentState { Normal, Setup, SelectCar, GameStart, GameRestart, Pause, Dead, my_suijisaiche }
	public static _currentState m_currentState;
}
