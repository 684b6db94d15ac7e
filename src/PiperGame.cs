/*
 * Owns one play session. init builds the world, the network manager, the sync system and the audio
 * managers, and registers this object as PiperMain.p.game. Unity's Start then finds the scene's
 * player, HUD, menu and effects objects and sets them up, skipping gameplay-only setup in
 * main-menu mode. Requests to save, load, replay, host, join or go singleplayer only set fields,
 * and FixedUpdate carries them out at the start of the next fixed step. FixedUpdate then drives
 * networking, menus, syncing, HUD, audio and a timed autosave in a fixed order. Save files hold
 * the world's bytes, with replay history appended while a ReplayRecorder is active, and doDestroy
 * clears the global reference again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;

using Debug = UnityEngine.Debug;

public class PiperGame : MonoBehaviour
{
	public World world;
	public SystemSync syncer;
	public bool mainMenuMode;
	public NetworkManager networkManager;
	public InputActionManager inputActionManager;
	[HideInInspector] public GameObject freeListObject;
	[HideInInspector] public GameObject liveListObject;
	[HideInInspector] public FirstPersonController playerObject;
	[HideInInspector] public InteractionModeSelector interactionModeSelector;
	[HideInInspector] public GameHud hud;
	[HideInInspector] public ScreenEffectsController screenEffects;
	[NonSerialized] public DebugMenu debugMenu;
	[NonSerialized] public MainMenu mainMenu;
	[NonSerialized] public EscapeMenu escapeMenu;
	[HideInInspector] public MusicManager musicManager;
	[HideInInspector] public SoundEffectManager soundEffectManager;

	bool autoSaveOnThisScene = true;

	/// <summary>
	/// init sets the override to the spectator id during replay playback; otherwise the id comes
	/// from settings.
	/// </summary>
	public NetUid playerId => overridePlayerId ?? PiperMain.p.settings.playerId;
	private NetUid? overridePlayerId = null;

	/// <summary>
	/// Uses the steamPlayerName first, then the name in settings, else "Player N" from the player's
	/// slot: slot index 2 gives "Player 3", and with no world yet it gives "Player 1".
	/// </summary>
	public string playerName
	{
		get
		{
			if (!string.IsNullOrEmpty(PiperMain.p.steamPlayerName))
				return PiperMain.p.steamPlayerName;
			else if (!string.IsNullOrEmpty(PiperMain.p.settings.playerName))
				return PiperMain.p.settings.playerName;
			else
				return "Player " + ((world != null ? world.data.players.indexOf(playerId) : 0) + 1);
		}
	}

	/// <summary>
	/// Started in init only outside main-menu mode; the autosave check compares its elapsed time
	/// with lastAutosaveTimeMs.
	/// </summary>
	Stopwatch autosaveStopwatch = new Stopwatch();
	long lastAutosaveTimeMs = 0;
	int autosaveSlot = 0;// rotates 0..4 over the last 5 autosaves

	[NonSerialized] public ReplayRecorder replayRecorder = null;// non-null while recording events for a future replay-carrying save
	/// <summary>
	/// Asserts the session is neither a network client nor replay playback, then starts a fresh
	/// recorder from the current world. FixedUpdate calls this when PiperMain.p.startRecording is
	/// set.
	/// </summary>
	public void startRecordingReplay()
	{
		SUtil.ReleaseAssert(networkManager is not Client);
		SUtil.ReleaseAssert(!(PiperMain.p.gameState == GameState.PlayReplay));
		replayRecorder = new ReplayRecorder(PiperMain.p.game.world);
	}
	public void stopRecordingReplay()
	{
		replayRecorder = null;
	}
	/// <summary>
	/// While recording, the recorder's events are added after the world bytes and tagged with the
	/// current tick; without a recorder the file holds the world alone. Manual saves and autosaves
	/// both come through here.
	/// </summary>
	private byte[] serializeWorldForDisk()
	{
		byte[] saveBuffer = world.save();
		if (replayRecorder != null)
			return replayRecorder.appendTo(saveBuffer, world.data.currentTick);
		else
			return saveBuffer;
	}
	public bool isRecordingReplay()
	{
		return replayRecorder != null;
	}

	/// <summary>
	/// Start and FixedUpdate rely on the fields set here. The assert allows only one registered
	/// game at a time, and doDestroy frees that slot again.
	/// </summary>
	public void init()
	{
		Debug.Log("PiperGame::init");
		SUtil.ReleaseAssert(PiperMain.p.game == null);

		PiperMain.p.game = this;
		// Snap points are reset here and loaded later by FixedUpdate once no load is pending.
		SnapPointStore.ResetForNewGame(); 

		mainMenuMode = PiperMain.p.gameState == GameState.MainMenu;
		if (PiperMain.p.gameState == GameState.PlayReplay)
			overridePlayerId = Constants.spectatorGuid;

		Debug.Log("player name: " + playerName + ", player id: " + playerId);

		freeListObject = new GameObject();
		freeListObject.name = "FreeList";
		liveListObject = new GameObject();
		liveListObject.name = "LiveList";

		musicManager = new MusicManager();
		soundEffectManager = new SoundEffectManager();

		world = new World();

		inputActionManager = new InputActionManager();

		// Every session starts singleplayer; hosting or joining swaps the manager later through
		// the deferred requests.
		networkManager = new SingleplayerNetworkManager();

		// The syncer is built on the new world and takes in the props baked into the scene. Door
		// access levels are computed and stats logged only after that.
		syncer = new SystemSync(world);
		syncer.movePropsFromSceneToSystem(world);
		PropLogic.recalculateMaxDoorAccessLevels(world);
		LevelStatsLogger.LogStats(world, "after scene bake");

		if (!mainMenuMode)
		{
			autosaveStopwatch.Start();
		}

		// Autosave is enabled only in scenes with these two names.
		autoSaveOnThisScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "PlayScene" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LoadingScene";

		if (SteamManagerStatic.initialized)
		{
			if (!mainMenuMode)
			{
				Steamworks.SteamFriends.SetRichPresence("steam_display", "#Status");
				Steamworks.SteamFriends.SetRichPresence("status", "Waking up");
				// Caching the status lets UpdateRichPresenceStatus skip resending it until the
				// text changes.
				_lastRichPresenceStatus = "Waking up";
			}
		}

		cameraPanCutscene = new CameraPanCutscene();
	}
	private void Start()
	{
		// Each lookup is asserted, so the scene must contain every one of these objects even in
		// main-menu mode; only some Setup calls are skipped there.
		playerObject = FindFirstObjectByType<FirstPersonController>();
		SUtil.ReleaseAssert(playerObject != null);
		playerObject.Setup();

		interactionModeSelector = FindFirstObjectByType<InteractionModeSelector>();
		SUtil.ReleaseAssert(interactionModeSelector != null);
		if (!mainMenuMode)
			interactionModeSelector.setupUi();

		hud = FindFirstObjectByType<GameHud>();
		SUtil.ReleaseAssert(hud != null);
		hud.Setup(mainMenuMode);

		screenEffects = FindFirstObjectByType<ScreenEffectsController>();
		SUtil.ReleaseAssert(screenEffects != null);
		if (!mainMenuMode)
			screenEffects.Setup();

		debugMenu = FindFirstObjectByType<DebugMenu>();
		SUtil.ReleaseAssert(debugMenu != null);
		debugMenu.Setup();

		mainMenu = FindFirstObjectByType<MainMenu>();
		SUtil.ReleaseAssert(mainMenu != null);
		mainMenu.Setup();

		escapeMenu = FindFirstObjectByType<EscapeMenu>();
		SUtil.ReleaseAssert(escapeMenu != null);
		escapeMenu.Setup();

		if (mainMenuMode)
			mainMenu.SetMenuState(true);

		// The startup game state picks one deferred action: join the server address if one is set,
		// load a save, or queue a replay. Each runs in the next FixedUpdate.
		if (PiperMain.p.gameState == GameState.Join)
		{
			if (PiperMain.p.serverAddress != "")
				ConnectToAddressDeferred(PiperMain.p.serverAddress);
		}
		else if (PiperMain.p.gameState == GameState.LocalLoad)
		{
			LoadGameDeferred();
		}
		else if (PiperMain.p.gameState == GameState.PlayReplay)
		{
			loadReplayQueued = true;
		}

		// -1 means no cutscene; any other index is held until FixedUpdate passes it to
		// cameraPanCutscene.requestStart.
		if (PiperMain.p.cutsceneIndexOnLoad > -1)
			cutsceneIndexToUse = PiperMain.p.cutsceneIndexOnLoad;
	}

	private string _lastRichPresenceStatus = null;
	private int _richPresenceUpdateCountdown = 0;
	/// <summary>
	/// Takes the first matching status in this order: menus, substrate available, substrate halted,
	/// else a countdown built from the seconds to the next substrate. Nothing is sent when the text
	/// equals the last one sent.
	/// </summary>
	private void UpdateRichPresenceStatus()
	{
		string status;
		if (mainMenuMode) {
			status = "In menus";
		} else if (PropLogic.getAvailableSubstrates(world) > 0) {
			status = "Substrate ready";
		} else if (PropLogic.IsSubstrateHalted(world)) {
			status = "Substrate HALTED";
		} else {
			status = Utils.FormatSubstrateRichPresenceStatus(
				PropLogic.GetSecondsUntilNextSubstrate(world));
		}
		if (status == _lastRichPresenceStatus)
			return;
		_lastRichPresenceStatus = status;
		Steamworks.SteamFriends.SetRichPresence("steam_display", "#Status");
		Steamworks.SteamFriends.SetRichPresence("status", status);
	}

	bool destroyed = false;
	private bool snapPointsLoaded = false;
	/// <summary>
	/// Tears down in order: network manager, recorder, presence keys cleared with null, session
	/// activity segment, then the global game slot. The destroyed flag makes later calls return at
	/// once.
	/// </summary>
	public void doDestroy()
	{
		if (destroyed)// Destroy is not idempotent... oh well!
			return;
		SUtil.ReleaseAssert(!destroyed);

		networkManager?.Dispose();
		replayRecorder = null;

		if (SteamManagerStatic.initialized)
		{
			Steamworks.SteamFriends.SetRichPresence("steam_display", null);
			Steamworks.SteamFriends.SetRichPresence("status", null);
		}

		PiperMain.p.sessionActivity?.CloseSegment();

		PiperMain.p.game = null;
		destroyed = true;
	}

	private void OnDestroy()
	{
		doDestroy();
	}

	/// <summary>
	/// Returns false while a join is pending, meaning the game state asks to join an address but no
	/// Client has replaced the manager yet. It also returns false while a Client has not finished
	/// loading its world; every other case is ready.
	/// </summary>
	public bool isNetworkReady()
	{
		if (!(networkManager is Client) && PiperMain.p.gameState == GameState.Join && PiperMain.p.serverAddress != "")
			return false;

		Client maybeClient = networkManager as Client;

		if (maybeClient != null && !maybeClient.hasLoadedWorld())
			return false;

		return true;
	}

	/// <summary>
	/// Deferred request fields, each consumed and cleared by FixedUpdate. A second request made
	/// before that step replaces the first, including the save callback and suffix.
	/// </summary>
	bool saveGameQueued = false;
	Action saveCompletedCallback = null;
	bool loadGameQueued = false;
	bool loadReplayQueued = false;
	bool hostGameQueued = false;
	bool goSingleplayerQueued = false;
	string connectGameAddressQueued = null;
	private int cutsceneIndexToUse = -1;
	private string saveFileSuffix = "";

	[NonSerialized] public CameraPanCutscene cameraPanCutscene;

	void Update()
	{
		// Input seen on each rendered frame is collected here so that fixed-step reads through
		// InputFixed can see it.
		InputFixed.accumulateUpdate();

		cameraPanCutscene.update();
	}

	void FixedUpdate()
	{
		// Queued requests run first, in this order: save, load, start of recording, snap points,
		// replay, host, singleplayer, connect.
		if(saveGameQueued)
		{
			SaveGame(saveFileSuffix);
			saveGameQueued = false;
			saveFileSuffix = "";
			saveCompletedCallback?.Invoke();
			saveCompletedCallback = null;
		}
		if(loadGameQueued)
		{
			LoadGame();
			loadGameQueued = false;
		}
		// Recording waits while a load is queued, because LoadGame replaces replayRecorder with
		// one built from the loaded file.
		if (PiperMain.p.startRecording && !loadGameQueued)
		{
			PiperMain.p.startRecording = false;
			if (!isRecordingReplay())
				startRecordingReplay();
		}
		if (!mainMenuMode && !snapPointsLoaded && !loadGameQueued && PiperMain.p.gameState != GameState.PlayReplay)
		{
			// loadGameQueued proceeds at a later time, so this effectively means
			// it's the initial session
			SnapPointStore.Load();
			snapPointsLoaded = true;
		}
		if(loadReplayQueued)
		{
			LoadReplay();
			loadReplayQueued = false;
		}
		if(hostGameQueued)
		{
			StartHosting();
			hostGameQueued = false;
		}
		if(goSingleplayerQueued)
		{
			GoSingleplayer();
			goSingleplayerQueued = false;
		}
		// A null or empty address means no connect request.
		if(connectGameAddressQueued != null && connectGameAddressQueued.Length > 0)
		{
			ConnectToAddress(connectGameAddressQueued);
			connectGameAddressQueued = null;
		}

		if (SteamManagerStatic.initialized)
			Steamworks.SteamAPI.RunCallbacks();
		NetworkingBackend.gns.runCallbacks();

		if (cutsceneIndexToUse != -1)
		{
			cameraPanCutscene.requestStart(cutsceneIndexToUse);
			cutsceneIndexToUse = -1;
		}

		cameraPanCutscene.fixedUpdate();

		// The network update runs before the menus, syncer.sync and the player updates in the same
		// step.
		networkManager.update(world, inputActionManager);

		if (SteamManagerStatic.initialized)
		{
			// The countdown resets to 300, so presence is recomputed once every 300 fixed steps.
			// Because the countdown starts at 0, the first check happens on the first step.
			_richPresenceUpdateCountdown--;
			if (_richPresenceUpdateCountdown <= 0)
			{
				_richPresenceUpdateCountdown = 300;
				UpdateRichPresenceStatus();
			}
		}

		if(!mainMenuMode)
			debugMenu.doUpdate();

		if (!mainMenuMode)
			escapeMenu.doUpdate();

		if (mainMenuMode)
			mainMenu.doUpdate();

		syncer.sync();

		if (!mainMenuMode)
			playerObject.updateRaycast();
		if (!mainMenuMode)
			interactionModeSelector.doUpdate();

		if (!mainMenuMode)
			PiperMain.p.sessionActivity.Tick(interactionModeSelector.CurrentMode, playerObject.transform.position);

		if (!mainMenuMode)
			hud.doUpdate();

		if (!mainMenuMode)
			screenEffects.doUpdate();

		musicManager.doUpdate();

		soundEffectManager.doUpdate();

		InputFixed.update();

		// Autosave rotates 5 slots so only a rolling window of recent state is kept.
		if (autoSaveOnThisScene
			&& !(PiperMain.p.gameState == GameState.PlayReplay)
			&& !cameraPanCutscene.isPlaying
			&& !world.data.goalData.endSequenceStarted
			&& autosaveStopwatch.ElapsedMilliseconds - lastAutosaveTimeMs > (3 * 60) * 1000)
		{
			// Autosave fires when more than 180000 ms (3 × 60 × 1000) have passed since the last
			// save or load, but not during replay playback, a camera pan cutscene or the end
			// sequence. Example: with the last autosave at 10000 ms, the next one fires once
			// elapsed time exceeds 190000 ms.
			string autosavePath = Path.Join(Constants.saveGameFolder, $"autosave{autosaveSlot}.bin");
			Debug.Log("Autosaving to " + autosavePath);

			Directory.CreateDirectory(Constants.saveGameFolder);
			// Pipe length is stored in the world before serializing so that the file carries it.
			world.data.pipeMetres = Mathf.FloorToInt(LevelStatsLogger.CalculatePipeMetres(world));
			File.WriteAllBytes(autosavePath, serializeWorldForDisk());
			PiperMain.p.sessionActivity.WriteSave(Path.GetFileName(autosavePath));
			SnapPointStore.Save();
			
			lastAutosaveTimeMs = autosaveStopwatch.ElapsedMilliseconds;
			// The slot goes 0, 1, 2, 3, 4 and then wraps to 0, overwriting the oldest autosave
			// file.
			autosaveSlot = (autosaveSlot + 1) % 5;
		}
	}

	/// <summary>
	/// Ignored during replay playback, so playback keeps the singleplayer manager that LoadReplay
	/// uses.
	/// </summary>
	public void ConnectToAddressDeferred(string addr)
	{
		if (PiperMain.p.gameState == GameState.PlayReplay)
			return;
		connectGameAddressQueued = addr;
	}
	/// <summary>
	/// Stores the address in settings, marks the world to reset its syncer on the next load and
	/// stops any recording. The old manager is disposed before the Client replaces it.
	/// </summary>
	void ConnectToAddress(string addr)
	{
		PiperMain.p.settings.lastServerAddress = addr;
		PiperMain.p.settings.save();

		world.resetSyncerOnNextLoad = true;

		stopRecordingReplay();// can only do recording/playback in single player mode, not connected to server
		networkManager.Dispose();
		networkManager = new Client(addr);
	}

	public void GoSingleplayerDeferred()
	{
		goSingleplayerQueued = true;
	}
	void GoSingleplayer()
	{
		networkManager.Dispose();
		networkManager = new SingleplayerNetworkManager();
	}

	public void StartHostingDeferred()
	{
		// Also ignored during replay playback.
		if (PiperMain.p.gameState == GameState.PlayReplay)
			return;
		hostGameQueued = true;
	}
	void StartHosting()
	{
		networkManager.Dispose();
		networkManager = new Server();
	}

	public void LoadGameDeferred()
	{
		loadGameQueued = true;
	}

	/// <summary>
	/// Picks the file from PiperMain.p.saveFileOverride if set, taken as is when fully qualified
	/// and under the save folder otherwise. Without an override it takes the newest file in the
	/// save folder by last write time. Any exception here, such as a missing folder or no files for
	/// First, leaves overridePath null and falls through to the no-saves branch.
	/// </summary>
	void LoadGame()
	{
		string overridePath = null;
		try
		{
			if (PiperMain.p.saveFileOverride != null)
				if (Path.IsPathFullyQualified(PiperMain.p.saveFileOverride))
					overridePath = PiperMain.p.saveFileOverride;
				else
					overridePath = Path.Join(Constants.saveGameFolder, PiperMain.p.saveFileOverride);
			else
				overridePath = new DirectoryInfo(Constants.saveGameFolder).GetFiles().OrderByDescending(info => info.LastWriteTime).First().FullName;
		}
		catch (Exception)
		{}
		// The override and the migrate flag are cleared at once, so each applies to one load only.
		PiperMain.p.saveFileOverride = null;

		bool migrateOnLoad = PiperMain.p.migrateOnLoad;
		PiperMain.p.migrateOnLoad = false;

		if (overridePath != null)
		{
			Debug.Log("Loading save file " + overridePath);
			PiperMain.p.sessionActivity.WriteLoad(Path.GetFileName(overridePath));
			byte[] saveBuffer = File.ReadAllBytes(overridePath);
			world.resetSyncerOnNextLoad = true;
			world.load(saveBuffer, migrateOnLoad);
			// Continue recording into the next autosave/slot save, carrying
			// forward this file's existing replay history.
			replayRecorder = (!migrateOnLoad && ReplayData.tryRead(saveBuffer, out var loadedReplay))
				? new ReplayRecorder(loadedReplay)
				: null;
			// After the load, duplicate props are removed and every IAfterWorldLoad hook runs.
			SystemSync.removeDuplicateProps(world);
			IAfterWorldLoad.RunAll(world);

			// A migrated load is written beside the source file: save0003.bin gives
			// save0003__migrated.bin. It holds no replay data, since world.save is called
			// directly.
			if (migrateOnLoad)
			{
				string dir = Path.GetDirectoryName(overridePath);
				string outName = Path.GetFileNameWithoutExtension(overridePath) + "__migrated"
					+ Path.GetExtension(overridePath);
				string outPath = Path.Combine(dir, outName);
				File.WriteAllBytes(outPath, world.save());
				Debug.Log("SaveMigration: wrote migrated save to " + outPath);
			}

			world.data.dirty = true;
			LevelStatsLogger.LogStats(world, "on load");
			bool foundPlayer = false;
			// Looks for this player's id among the 32 player slots and moves the player object
			// there. If the id is absent, slot 0's position is used unless that slot is empty.
			for (int i = 0; i < 32; i++)
			{
				PlayerData player = world.data.players.get(i);
				if (player.id == playerId)
				{
					playerObject.setPosition(player.position, player.rotation);
					foundPlayer = true;
					break;
				}
			}
			if (!foundPlayer)
			{
				PlayerData player = world.data.players.get(0);
				if (player.id != NetUid.Empty)
					playerObject.setPosition(player.position, player.rotation);
			}
			// Resets the autosave timer so the next autosave comes 3 minutes after the load.
			lastAutosaveTimeMs = autosaveStopwatch.ElapsedMilliseconds;
			// Playtime is ticks divided by 60: 216000 ticks gives 3600 seconds.
			Debug.Log("Current playtime on save: " + Utils.formatSecondsAsTime(world.data.currentTick / 60ul));
		}
		else
		{
			Debug.Log("Cannot load save file, no saves available");
		}

		// The startup cutscene index is cleared whether or not a file loaded.
		PiperMain.p.cutsceneIndexOnLoad = -1;
	}

	void LoadReplay()
	{
		// The path is cleared at once, so it is used only once. A missing path, a missing file or
		// a file without replay data only logs.
		string path = PiperMain.p.replayToUse;
		PiperMain.p.replayToUse = null;
		ReplayData replay = null;
		if (path != null && File.Exists(path))
			ReplayData.tryRead(File.ReadAllBytes(path), out replay);

		if (replay != null)
		{
			Debug.Log("Loading replay from save file " + path);
			// The cast below needs the current manager to be the singleplayer one; replay mode
			// keeps it that way by ignoring host and connect requests.
			world.resetSyncerOnNextLoad = true;
			(networkManager as SingleplayerNetworkManager).startPlayingReplay(replay);
			SystemSync.removeDuplicateProps(world);
			IAfterWorldLoad.RunAll(world);
			world.data.dirty = true;
			lastAutosaveTimeMs = autosaveStopwatch.ElapsedMilliseconds;
			Debug.Log("Current playtime on save: " + Utils.formatSecondsAsTime(world.data.currentTick / 60ul));
		}
		else
		{
			Debug.Log("Cannot load replay, save file missing or has no replay data");
		}
	}

	/// <summary>
	/// The callback runs in FixedUpdate right after the file is written; the suffix goes between
	/// the number and .bin.
	/// </summary>
	public void SaveGameDeferred(Action onCompleted = null, string fileSuffix = "")
	{
		saveGameQueued = true;
		saveCompletedCallback = onCompleted;
		saveFileSuffix = fileSuffix;
	}
	/// <summary>
	/// Numbers the file one past the highest four-digit number found in save????*.bin names,
	/// starting at 1. With save0003.bin and save0007_x.bin present, it writes save0008{suffix}.bin.
	/// </summary>
	void SaveGame(string fileSuffix)
	{
		Directory.CreateDirectory(Constants.saveGameFolder);
		int nextIndex = 1;
		foreach (string path in Directory.GetFiles(Constants.saveGameFolder, "save????*.bin"))
		{
			string name = Path.GetFileNameWithoutExtension(path);
			if (name.Length >= 8 && int.TryParse(name.Substring(4, 4), out int idx) && idx >= nextIndex)
				nextIndex = idx + 1;
		}
		string savePath = Path.Join(Constants.saveGameFolder, $"save{nextIndex:D4}{fileSuffix}.bin");

		Debug.Log("Saving to " + savePath);
		world.data.pipeMetres = Mathf.FloorToInt(LevelStatsLogger.CalculatePipeMetres(world));
		File.WriteAllBytes(savePath, serializeWorldForDisk());
		PiperMain.p.sessionActivity.WriteSave(Path.GetFileName(savePath));
		SnapPointStore.Save();
	}

	public int ConnectedClientCount()
	{
		// Zero unless this session is hosting.
		return (networkManager as Server)?.connectedClientCount ?? 0;
	}
	/// <summary>
	/// Counts the slots, out of all 32, whose id is neither empty nor the spectator id.
	/// </summary>
	public int ActivePlayerCount()
	{
		int count = 0;
		for (int i = 0; i < 32; ++i)
		{
			PlayerData playerData = world.data.players.get(i);
			if (!playerData.id.Equals(NetUid.Empty))
				if (!playerData.id.Equals(Constants.spectatorGuid))
					++count;
		}
		return count;
	}
	public bool IsSinglePlayer()
	{
		return networkManager is SingleplayerNetworkManager;
	}
	public bool IsHostingMP()
	{
		return networkManager is Server;
	}

	public bool IsClientInMP()
	{
		return networkManager is Client;
	}
}
