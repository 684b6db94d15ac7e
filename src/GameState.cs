/// <summary>
/// How the next scene starts: main menu, new game, local load, join or replay.
/// </summary>
public enum GameState
{
	MainMenu,
	NewGame,
	LocalLoad,
	Join,
	PlayReplay
}
