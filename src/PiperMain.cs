/*
 * Keeps settings, input, session tracking and the running game across scenes, reached everywhere
 * through the static p. The go-to methods store the state and parameters for the next session,
 * then load the scene. The sceneLoaded hook set in Awake calls init on each loaded scene's
 * PiperGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Kept across scenes: settings, the game state to start the next scene in, and the running PiperGame.</summary>
public class PiperMain : MonoBehaviour
{
	public static PiperMain p;

	public Settings settings;
	public string steamPlayerName;
	public PiperGame game;
	public GameState gameState = GameState.MainMenu;
	public string serverAddress = "";
	public int cutsceneIndexOnLoad = -1;
	public string saveFileOverride;
	public bool migrateOnLoad;
	public string replayToUse;
	public float replaySpeed = 1;
	public bool startRecording;
	public SessionActivity sessionActivity;
	public PiperInput input;

	void Awake()
	{
		p = this;
		// Survives scene loads, so Awake, and with it the sceneLoaded handler, runs once.
		DontDestroyOnLoad(gameObject);
		settings = Settings.load();
		input = new PiperInput();
		sessionActivity = new SessionActivity();
		SteamManagerStatic.Init();
		if (SteamManagerStatic.initialized)
			steamPlayerName = Steamworks.SteamFriends.GetPersonaName();
		ApplyDisplaySettings();
		SceneManager.sceneLoaded += (scene, mode) => FindFirstObjectByType<PiperGame>().init();
	}

	public void ApplyDisplaySettings()
	{
		QualitySettings.vSyncCount = settings.vsyncEnabled ? 1 : 0;
	}

	public void goToNewGame(string scene, string[] launchArgs, int cutsceneIndex, bool startRecording, bool fromDebugMenu)
	{
		gameState = GameState.NewGame;
		cutsceneIndexOnLoad = cutsceneIndex;
		this.startRecording = startRecording;
		SceneManager.LoadScene(scene);
	}

	public void goToLoadGame(string saveName, int cutsceneIndex, bool startRecording, bool migrate)
	{
		gameState = GameState.LocalLoad;
		// The menus pass null here, which clears any earlier override.
		saveFileOverride = saveName;
		migrateOnLoad = migrate;
		cutsceneIndexOnLoad = cutsceneIndex;
		this.startRecording = startRecording;
		SceneManager.LoadScene("PlayScene");
	}

	public void goToReplay(string path, float speed)
	{
		gameState = GameState.PlayReplay;
		replayToUse = path;
		replaySpeed = speed;
		// A replay never starts recording or a cutscene.
		startRecording = false;
		cutsceneIndexOnLoad = -1;
		SceneManager.LoadScene("PlayScene");
	}
}
