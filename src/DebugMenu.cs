/*
 * Builds a UI Toolkit debug menu of buttons, toggles, dropdowns and scroll lists for cheating,
 * placing objects, reloading level chunk props and launching replays or cutscenes, and shows or
 * hides it with F1. Configure (optional, before Awake) picks inert mode with an external root;
 * otherwise Awake creates a UiPanel, and Setup must then run BuildInto before doUpdate,
 * SetMenuState or ShowForTest, which all read the elements it creates. Some click handlers act at
 * once, while others push actions onto callbacks, which the owner's per-frame doUpdate runs and
 * clears. Opening the menu rebuilds the dynamic lists from current game and disk state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UIElements;

public class DebugMenu : MonoBehaviour
{
    VisualElement uiRoot;

    /// <summary>
    /// Whether the menu is shown; flipped by F1 in doUpdate or set through SetMenuState, and it
    /// gates the per-frame noclip label refresh.
    /// </summary>
    bool menuOpen;
    private const KeyCode DEBUG_MENU_KEY = KeyCode.F1;
    VisualElement container;
    VisualElement rightContainer;
    VisualElement leftContainer;
    /// <summary>
    /// Actions queued by click handlers; doUpdate runs them in order, then clears the list, so they
    /// execute from the update loop rather than during UI event dispatch.
    /// </summary>
    List<Action> callbacks = new List<Action>();

    DropdownField researchNodeDropdown;
    /// <summary>
    /// Parallel to researchNodeDropdown.choices: dropdown index i maps to researchDropdownIds[i].
    /// Both are rebuilt together in RefreshResearchNodeDropdown.
    /// </summary>
    List<ResearchId> researchDropdownIds = new List<ResearchId>();

    Button noclipButton;

    DropdownField levelChunkDropdown;
    /// <summary>
    /// Parallel to levelChunkDropdown.choices in the same way, rebuilt by
    /// RefreshLevelChunkDropdown.
    /// </summary>
    List<LevelChunk> levelChunkDropdownChunks = new List<LevelChunk>();

    /// <summary>
    /// Speed handed to goToReplay when a replay's Play button is clicked; edited through the speed
    /// text field.
    /// </summary>
    private float replaySpeed = 1.0f;
    private Toggle replayRecordToggle;
    /// <summary>
    /// Mirrors the "Start recording on load" toggle and is read only when a cutscene button is
    /// clicked.
    /// </summary>
    private bool startRecordingOnLoad;

    /// <summary>
    /// Created in Awake only outside inert mode; stays null when a standalone root is configured.
    /// </summary>
    UiPanel panel;
    VisualElement standaloneRoot;
    Action<string> onInertClick;

    // Inert mode: Setup() builds into the given root, and button clicks are
    // reported to the callback instead of acting on the game.
    public void Configure(VisualElement root, Action<string> inertClickCallback = null)
    {
        standaloneRoot = root;
        onInertClick = inertClickCallback;
    }
    /// <summary>
    /// Inert mode is implied by having a standalone root, so a Configure call with a null root
    /// leaves the menu live.
    /// </summary>
    private bool inert => standaloneRoot != null;

    void Awake()
    {
        // In inert mode no panel is made; Setup will build into standaloneRoot instead. Configure
        // must therefore be called before Awake for inert mode to take effect here.
        if (inert) return;
        // Requires a ScreenUIHolder on the same GameObject to supply the panel settings.
        panel = UiPanel.Create(transform, "DebugMenuPanel", GetComponent<ScreenUIHolder>().panelSettings, 10);
        UiSkins.Register(UiSurface.DebugMenu, panel);
    }

    public void Setup()
    {
        // Builds into the configured root if there is one, else into the panel's content element.
        BuildInto(standaloneRoot ?? panel.content);
    }

    /// <summary>
    /// Shows the menu and refreshes its lists without touching menuOpen, session activity or the
    /// player controller, so doUpdate will not refresh the noclip label and F1 next opens rather
    /// than closes.
    /// </summary>
    public void ShowForTest()
    {
        container.style.display = DisplayStyle.Flex;
        RefreshResearchNodeDropdown();
        SetUpCutsceneList();
        SetUpReplayList();
        RefreshLevelChunkDropdown();
    }
    /// <summary>
    /// Every button wired through here is suppressed in inert mode: the click is reported by its
    /// text, or by its element name when the text is empty (the noclip button reports "noclip"
    /// until doUpdate first fills its label).
    /// </summary>
    void Click(Button button, EventCallback<MouseUpEvent> callback)
    {
        button.RegisterCallback<MouseUpEvent>(evt =>
        {
            if (inert) { onInertClick?.Invoke(string.IsNullOrEmpty(button.text) ? button.name : button.text); return; }
            callback(evt);
        });
    }

    /// <summary>
    /// Creates the hidden menu container with a left and right column; the add order puts
    /// leftContainer first, and every later control is attached to one of the two.
    /// </summary>
    void BuildInto(VisualElement root)
    {
        uiRoot = root;
        container = new VisualElement();
        uiRoot.Add(container);

        container.AddToClassList("menu");
        container.AddToClassList("debug");

        rightContainer = new VisualElement();
        leftContainer = new VisualElement();

        container.Add(leftContainer);
        container.Add(rightContainer);

        rightContainer.AddToClassList("column");
        leftContainer.AddToClassList("column");

        // left
        Button giveButton = new Button { name = "give_items" };
        giveButton.text = "Give Items";
        Click(giveButton, evt =>
        {
            // Queued rather than run in the click handler; doUpdate performs it on the next frame.
            callbacks.Add(() =>
            {
                // Walks every InventoryItemPrototypeId, skipping the None and MAX_VALUE entries,
                // and gives each remaining item a count of 9001 and marks it seen.
                foreach (InventoryItemPrototypeId itemId in Enum.GetValues(typeof(InventoryItemPrototypeId)))
                {
                    switch (itemId)
                    {
                        case InventoryItemPrototypeId.None:
                            break;
                        case InventoryItemPrototypeId.MAX_VALUE:
                            break;
                        default:
                            PiperMain.p.game.world.data.inventory.setCount(itemId, 9001);
                            PiperMain.p.game.world.data.inventory.setSeen(itemId, true);
                            break;
                    }
                }
            });
        });
        leftContainer.Add(giveButton);
        Button clearButton = new Button { name = "give_items" };
        clearButton.text = "Clear Inv";
        Click(clearButton, evt =>
            {
                // Reverse of Give Items: zeroes every real item's count and clears its seen flag,
                // then asks the HUD to rebuild its inventory display; a GameHud must be present
                // when this runs.
                callbacks.Add(() =>
                {
                    foreach (InventoryItemPrototypeId itemId in Enum.GetValues(typeof(InventoryItemPrototypeId)))
                    {
                        switch (itemId)
                        {
                            case InventoryItemPrototypeId.None:
                                break;
                            case InventoryItemPrototypeId.MAX_VALUE:
                                break;
                            default:
                                PiperMain.p.game.world.data.inventory.setCount(itemId, 0);
                                PiperMain.p.game.world.data.inventory.setSeen(itemId, false);
                                break;
                        }
                    }

                    FindObjectOfType<GameHud>().ResetInventoryDisplay();
                });
            });
        leftContainer.Add(clearButton);
        noclipButton = new Button { name = "noclip" };
        // Left blank here; doUpdate writes "Noclip: ON/OFF" each frame while the menu is open.
        noclipButton.text = "";
        Click(noclipButton, evt =>
        {
            // Toggles immediately inside the click handler, not through the callbacks queue.
            FirstPersonController c = PiperMain.p.game.playerObject;
            c.noclip = !c.noclip;
        });
        leftContainer.Add(noclipButton);
        Button allTech = new Button { name = "unlockTechs" }; // unlockTechs
        // The label shows the flag's value at build time and is rewritten after each toggle, so it
        // stays in step only through this button.
        allTech.text = $"Toggle All Techs {PiperMain.p.game.world.data.goalData.debugTechCheat}";
        Click(allTech, evt =>
        {
            PiperMain.p.game.world.data.goalData.debugTechCheat =
                !PiperMain.p.game.world.data.goalData.debugTechCheat;
            allTech.text = $"Toggle All Techs {PiperMain.p.game.world.data.goalData.debugTechCheat}";
        });
        leftContainer.Add(allTech);
        Button allAccess = new Button { name = "unlockAccess" }; // unlockAccess
        allAccess.text = $"Toggle All Access {PiperMain.p.game.world.data.goalData.debugAccessCheat}";
        Click(allAccess, evt =>
        {
            PiperMain.p.game.world.data.goalData.debugAccessCheat =
                !PiperMain.p.game.world.data.goalData.debugAccessCheat;
            allAccess.text = $"Toggle All Access {PiperMain.p.game.world.data.goalData.debugAccessCheat}";
        });
        leftContainer.Add(allAccess);

        Button toggleUi = new Button { name = "toggleUi" };
        // A GameHud must exist when BuildInto runs, even in inert mode, because its visible flag
        // is read here without a null check.
        toggleUi.text = $"Toggle ui: {FindObjectOfType<GameHud>().visible}";
        Click(toggleUi, evt =>
        {
            FindObjectOfType<GameHud>().toggleHud();
            toggleUi.text = $"Toggle ui: {FindObjectOfType<GameHud>().visible}";
        });
        leftContainer.Add(toggleUi);

        Button finishSubstrateButton = new Button { name = "finishSubstrateButton" };
        finishSubstrateButton.text = "Finish Substrate";
        Click(finishSubstrateButton, evt =>
        {
            // Sets the produced research points straight to the per-substrate amount, at click
            // time rather than through the queue.
            PiperMain.p.game.world.data.goalData.researchPointsProduced = PropLogic.researchPointsPerSubstrate;
        });
        leftContainer.Add(finishSubstrateButton);
        
        Button finishCraftersButton = new Button { name = "finishCraftersButton" };
        finishCraftersButton.text = "Finish Crafters";
        Click(finishCraftersButton, evt =>
        {
            // Queued for the next doUpdate; the world is read when the action runs, not when the
            // button is clicked.
            callbacks.Add( () => DebugCommands.finishSlotCrafterCycles(PiperMain.p.game.world));
        });
        leftContainer.Add(finishCraftersButton);

        Button finishAccessServersButton = new Button { name = "finishAccessServersButton" };
        finishAccessServersButton.text = "Finish Access Servers";
        Click(finishAccessServersButton, evt =>
        {
            callbacks.Add(() => DebugCommands.finishAccessServerLevels(PiperMain.p.game.world));
        });
        leftContainer.Add(finishAccessServersButton);
        
        // jump to scene
        Button demoScene = new Button { name = "demoScene" };
        demoScene.text = "Demo Scene";
        Click(demoScene, evt =>
        {
            // Jumps straight into AnimationTestScene as a new game from the click handler.
            PiperMain.p.goToNewGame("AnimationTestScene", new string[0], -1, false, true);
        });
        leftContainer.Add(demoScene);
        
        replayRecordToggle = new Toggle { name = "replayRecord" };
        replayRecordToggle.text = "Record replay into saves";
        // Registered directly, not through Click, so it carries its own inert check. The new value
        // is captured now and applied later in the queue: recording starts only if not already
        // recording, not a multiplayer client and not playing a replay, and stops only if
        // currently recording.
        replayRecordToggle.RegisterCallback<ChangeEvent<bool>>(evt =>
        {
            if (inert) return;
            var enable = evt.newValue;
            callbacks.Add(() =>
            {
                var game = PiperMain.p.game;
                if (enable && !game.isRecordingReplay() && !game.IsClientInMP() &&
                    PiperMain.p.gameState != GameState.PlayReplay)
                    game.startRecordingReplay();
                else if (!enable && game.isRecordingReplay())
                    game.stopRecordingReplay();
            });
        }, TrickleDown.NoTrickleDown);
        leftContainer.Add(replayRecordToggle);
        
        // right
        
        Label replayHeading = new Label { name = "replayheading" };// Replays
        replayHeading.text = "Play Replay (saves with replay data)";
        replayHeading.AddToClassList("heading");
        rightContainer.Add(replayHeading);
        
        ScrollView replayList = new ScrollView(ScrollViewMode.Vertical) { name = "replays" };
        replayList.horizontalScrollerVisibility = ScrollerVisibility.Hidden;
        replayList.AddToClassList("debug-scroll-list");
        rightContainer.Add(replayList);
        
        // Hidden until SetMenuState opens it or ShowForTest forces it visible.
        container.style.display = DisplayStyle.None;

        TextField speedInput = new TextField { name = "speed" };
        speedInput.value = replaySpeed.ToString();
        speedInput.RegisterCallback<ChangeEvent<string>>(evt =>
        {
            // Null or empty text resets the speed to 1.0; otherwise float.Parse uses the current
            // culture, and text it cannot parse throws from this handler before replaySpeed is
            // assigned, so the previous speed stays.
            if (evt.newValue == null || evt.newValue == "")
            {
                replaySpeed = 1.0f;
            }
            else
            {
                replaySpeed = float.Parse(evt.newValue);
            }
        });
        rightContainer.Add(speedInput);
        
        Toggle recordToggle = new Toggle { name = "record-toggle" };
        recordToggle.text = "Start recording on load";
        recordToggle.value = false;
        recordToggle.RegisterCallback<ChangeEvent<bool>>(evt =>
        {
            // Only stored; nothing else changes until a cutscene button reads it.
            startRecordingOnLoad = evt.newValue;
        });
        rightContainer.Add(recordToggle);
        
        Label cutscenesHeading = new Label { name = "cutsceneheading" };
        cutscenesHeading.text = "Cutscene From Save";
        cutscenesHeading.AddToClassList("heading");
        rightContainer.Add(cutscenesHeading);
        
        ScrollView cutsceneList = new ScrollView(ScrollViewMode.Vertical) { name = "cutscenes" };
        cutsceneList.horizontalScrollerVisibility = ScrollerVisibility.Hidden;
        cutsceneList.AddToClassList("debug-scroll-list");
        rightContainer.Add(cutsceneList);

        Button placeAether = new Button { name = "placeAether" }; // place parts
        placeAether.text = "Place Aether"; // place parts
        Click(placeAether, evt =>
        {
            // Points the object placer at SourceSingle, flags it as entered from the super tool,
            // and switches the interaction mode to it; an ObjectPlacerInteraction and
            // InteractionModeSelector must be in the scene.
            ObjectPlacerInteraction opi = FindObjectOfType<ObjectPlacerInteraction>();
            opi.cameFromSuperTool = true;
            opi.currentlyPlacing = PropPrototypeId.SourceSingle;
            FindObjectOfType<InteractionModeSelector>().SkipToMode(opi);
        });
        leftContainer.Add(placeAether);

        // Read once for the initial label; a missing panel shows OFF.
        DebugHudPanelElement debugHud = FindObjectOfType<GameHud>().debugHudPanel;
        Button debugHudBtn = new Button { name = "debugHud" };
        debugHudBtn.text = "Debug HUD: " + (debugHud != null && debugHud.visible ? "ON" : "OFF");
        Click(debugHudBtn, evt =>
        {
            // Fetched again on each click, so a panel created after the menu was built is still
            // found; with none, the click does nothing.
            DebugHudPanelElement panel = FindObjectOfType<GameHud>().debugHudPanel;
            if (panel == null) return;
            panel.visible = !panel.visible;
            // The new visibility is written to settings and saved, so it persists beyond this
            // session.
            PiperMain.p.settings.debugHudPanelOpen = panel.visible;
            PiperMain.p.settings.save();
            debugHudBtn.text = "Debug HUD: " + (panel.visible ? "ON" : "OFF");
        });
        leftContainer.Add(debugHudBtn);

        Button placeSpark = new Button { name = "placeSpark" }; // place spark
        placeSpark.text = "Place Spark"; // place spark
        Click(placeSpark, evt =>
        {
            ObjectPlacerInteraction opi = FindObjectOfType<ObjectPlacerInteraction>();
            opi.cameFromSuperTool = true;
            // Same flow as Place Aether, but with SourceSpark as the prop to place.
            opi.currentlyPlacing = PropPrototypeId.SourceSpark;
            FindObjectOfType<InteractionModeSelector>().SkipToMode(opi);
        });
        leftContainer.Add(placeSpark);

        // saveload enabled toggle
        Toggle saveLoadToggle = new Toggle { name = "saveLoad" }; // save load toggle
        saveLoadToggle.text = "Save/Load Enabled"; // enabled
        saveLoadToggle.value = true;
        saveLoadToggle.RegisterCallback<ChangeEvent<bool>>(evt =>
        {
            // Pushes every toggle change to the EscapeMenu's saveLoadEnabled, except in inert
            // mode.
            if (!inert) FindFirstObjectByType<EscapeMenu>().saveLoadEnabled = evt.newValue;
        });
        // Applies the toggle's initial true to EscapeMenu at build time so the game matches what
        // the toggle shows; an EscapeMenu must exist outside inert mode.
        if (!inert) FindFirstObjectByType<EscapeMenu>().saveLoadEnabled = saveLoadToggle.value;
        leftContainer.Add(saveLoadToggle);

        Toggle vsyncToggle = new Toggle { name = "vsync" };
        vsyncToggle.text = "VSync";
        // Initialised from saved settings even in inert mode; changes are saved and the display
        // settings reapplied only when live.
        vsyncToggle.value = PiperMain.p.settings.vsyncEnabled;
        vsyncToggle.RegisterCallback<ChangeEvent<bool>>(evt =>
        {
            if (inert) return;
            PiperMain.p.settings.vsyncEnabled = evt.newValue;
            PiperMain.p.settings.save();
            PiperMain.p.ApplyDisplaySettings();
        });
        leftContainer.Add(vsyncToggle);

        researchNodeDropdown = new DropdownField { name = "researchNodeDropdown" };
        leftContainer.Add(researchNodeDropdown);
        Button placeResearchNode = new Button { name = "placeResearchNode" };
        placeResearchNode.text = "Place Research Node";
        Click(placeResearchNode, evt =>
        {
            // Index is -1 when the dropdown is empty; the bounds check also guards against a stale
            // index after the list was rebuilt.
            int sel = researchNodeDropdown.index;
            if (sel < 0 || sel >= researchDropdownIds.Count) return;
            ResearchId researchId = researchDropdownIds[sel];
            // Without a research node placer in the scene this logs an error and abandons the
            // click instead of switching modes.
            ResearchNodePlacerInteraction tool = FindObjectOfType<ResearchNodePlacerInteraction>();
            if (tool == null)
            {
                Debug.LogError("DebugMenu: no ResearchNodePlacerInteraction found in scene.");
                return;
            }
            tool.cameFromSuperTool = true;
            tool.researchIdToPlace = researchId;
            FindObjectOfType<InteractionModeSelector>().SkipToMode(tool);
        });
        leftContainer.Add(placeResearchNode);

        Label levelToolsHeading = new Label { name = "levelToolsHeading" };
        levelToolsHeading.text = "Level Tools";
        levelToolsHeading.AddToClassList("heading");
        leftContainer.Add(levelToolsHeading);

        levelChunkDropdown = new DropdownField { name = "levelChunkDropdown" };
        leftContainer.Add(levelChunkDropdown);
        Button reloadLevelChunkProps = new Button { name = "reloadLevelChunkProps" };
        reloadLevelChunkProps.text = "Reload Props";
        Click(reloadLevelChunkProps, evt =>
        {
            int sel = levelChunkDropdown.index;
            if (sel < 0 || sel >= levelChunkDropdownChunks.Count) return;
            LevelChunk chunk = levelChunkDropdownChunks[sel];
            if (chunk == null) return;
            // The false argument, versus true in the next button, is the only difference between
            // the two reloads; the out counts are logged.
            PiperMain.p.game.syncer.reloadLevelChunkProps(PiperMain.p.game.world, chunk, false, out int removed, out int added);
            Debug.Log($"DebugMenu: LevelChunk '{chunk.gameObject.name}' reload - removed {removed} props, added {added} props.");
        });
        leftContainer.Add(reloadLevelChunkProps);

        Button reloadLevelChunkPropsKeepPlayer = new Button { name = "reloadLevelChunkPropsKeepPlayer" };
        reloadLevelChunkPropsKeepPlayer.text = "Reload Props (Keep Player-Placed)";
        Click(reloadLevelChunkPropsKeepPlayer, evt =>
        {
            int sel = levelChunkDropdown.index;
            if (sel < 0 || sel >= levelChunkDropdownChunks.Count) return;
            LevelChunk chunk = levelChunkDropdownChunks[sel];
            if (chunk == null) return;
            // Same reload as above with true, matching this button's "Keep Player-Placed" label.
            PiperMain.p.game.syncer.reloadLevelChunkProps(PiperMain.p.game.world, chunk, true, out int removed, out int added);
            Debug.Log($"DebugMenu: LevelChunk '{chunk.gameObject.name}' reload (keep player-placed) - removed {removed} props, added {added} props.");
        });
        leftContainer.Add(reloadLevelChunkPropsKeepPlayer);

        Button reloadLevelChunkDataPanels = new Button { name = "reloadLevelChunkDataPanels" };
        reloadLevelChunkDataPanels.text = "Reload Data Panels";
        Click(reloadLevelChunkDataPanels, evt =>
        {
            int sel = levelChunkDropdown.index;
            if (sel < 0 || sel >= levelChunkDropdownChunks.Count) return;
            LevelChunk chunk = levelChunkDropdownChunks[sel];
            if (chunk == null) return;
            // Reloads only DataPanel props in the selected chunk rather than all of them.
            PiperMain.p.game.syncer.reloadLevelChunkPropsOfType(PiperMain.p.game.world, chunk, out int removed, out int added,
                PropPrototypeId.DataPanel);
            Debug.Log($"DebugMenu: LevelChunk '{chunk.gameObject.name}' DataPanel reload - removed {removed} props, added {added} props.");
        });
        leftContainer.Add(reloadLevelChunkDataPanels);

        Button reloadLevelChunkWorkshops = new Button { name = "reloadLevelChunkWorkshops" };
        reloadLevelChunkWorkshops.text = "Reload Workshops";
        Click(reloadLevelChunkWorkshops, evt =>
        {
            int sel = levelChunkDropdown.index;
            if (sel < 0 || sel >= levelChunkDropdownChunks.Count) return;
            LevelChunk chunk = levelChunkDropdownChunks[sel];
            if (chunk == null) return;
            // Reloads both Workshop and WorkshopDouble props in one call.
            PiperMain.p.game.syncer.reloadLevelChunkPropsOfType(PiperMain.p.game.world, chunk, out int removed, out int added,
                PropPrototypeId.Workshop, PropPrototypeId.WorkshopDouble);
            Debug.Log($"DebugMenu: LevelChunk '{chunk.gameObject.name}' Workshop reload - removed {removed} props, added {added} props.");
        });
        leftContainer.Add(reloadLevelChunkWorkshops);
    }

    /// <summary>
    /// Lists every LevelChunk in the scene in the order FindObjectsOfType returns them, labelled by
    /// GameObject name; selection resets to the first chunk, or -1 when none exist.
    /// </summary>
    void RefreshLevelChunkDropdown()
    {
        levelChunkDropdownChunks.Clear();
        List<string> choices = new List<string>();
        foreach (LevelChunk chunk in FindObjectsOfType<LevelChunk>())
        {
            levelChunkDropdownChunks.Add(chunk);
            choices.Add(chunk.gameObject.name);
        }
        levelChunkDropdown.choices = choices;
        levelChunkDropdown.index = choices.Count > 0 ? 0 : -1;
    }

    /// <summary>
    /// Offers only research nodes not yet built, skipping None and MAX_VALUE. Example: with values
    /// None, A, B, MAX_VALUE and A already built, the dropdown holds only B's name, index 0 maps to
    /// researchDropdownIds[0] = B.
    /// </summary>
    void RefreshResearchNodeDropdown()
    {
        researchDropdownIds.Clear();
        List<string> choices = new List<string>();
        foreach (ResearchId researchId in Enum.GetValues(typeof(ResearchId)))
        {
            switch (researchId)
            {
                case ResearchId.None:
                    break;
                case ResearchId.MAX_VALUE:
                    break;
                default:
                    if (!PiperMain.p.game.world.data.researchNodesBuilt.getNodeBuilt(researchId))
                    {
                        researchDropdownIds.Add(researchId);
                        string researchName;
                        // The display name comes from the research description table when present,
                        // otherwise the enum name.
                        if (Constants.researchDescriptions.TryGetValue(researchId, out ResearchInfo researchInfo))
                            researchName = researchInfo.name;
                        else
                            researchName = researchId.ToString();
                        choices.Add(researchName);
                    }
                    break;
            }
        }
        researchNodeDropdown.choices = choices;
        researchNodeDropdown.index = choices.Count > 0 ? 0 : -1;
    }

    /// <summary>
    /// Rebuilds the replay list from the *.bin files in the save folder, newest LastWriteTime
    /// first, keeping only files that hold replay data; a missing folder leaves the list empty.
    /// </summary>
    private void SetUpReplayList()
    {
        var replayList = rightContainer.Q<VisualElement>("replays");
        replayList.Clear();
        
        DirectoryInfo dinfo = new DirectoryInfo(Constants.saveGameFolder);
        if (dinfo.Exists)
        {
            List<FileInfo> files = new List<FileInfo>(dinfo.GetFiles("*.bin"));
            files.Sort((a, b) => b.LastWriteTime.CompareTo(a.LastWriteTime));
            foreach (FileInfo file in files)
            {
                if (ReplayData.fileHasReplay(file.FullName))
                {
                    // This local shadows the container field; each row is named after its file.
                    var container = new VisualElement { name = file.Name };
                    container.AddToClassList("replay-item");
                    replayList.Add(container);
                    container.Add(new Label { text = file.Name });
                    Button playButton = new Button { text = "Play" };
                    Click(playButton, evt =>
                    {
                        // replaySpeed is read when Play is clicked, not when the list was built,
                        // so later speed edits apply.
                        PiperMain.p.goToReplay(file.FullName, replaySpeed);
                    });
                    container.Add(playButton);
                }
            }
        }        
    }

    /// <summary>
    /// Rebuilds one button per cutscene; with no CameraPanCutscene on the game the list is left
    /// empty.
    /// </summary>
    private void SetUpCutsceneList()
    {
        var cutsceneList = rightContainer.Q<VisualElement>("cutscenes");
        cutsceneList.Clear();
        CameraPanCutscene cutscene = PiperMain.p.game.cameraPanCutscene;
        if (cutscene == null) return;

        for (int i=0; i<cutscene.cutscenes.Length; i++)
        {
            Cutscene cs = cutscene.cutscenes[i];
            var button = new Button { text = cs.name };
            button.AddToClassList("replay-item");
            // Copies the loop index so each closure keeps its own value; the for variable is
            // shared across iterations.
            int captureIndex = i;
            button.RegisterCallback<MouseUpEvent>(evt =>
            {
                string load = cs.saveName;
                // A cutscene with a save name loads that save; otherwise it starts LoadingScene as
                // a new game. Both pass the cutscene index and the current startRecordingOnLoad.
                if (load != null) PiperMain.p.goToLoadGame(load, captureIndex, startRecordingOnLoad, false);
                else PiperMain.p.goToNewGame("LoadingScene", null, captureIndex, startRecordingOnLoad, true);
            });
            cutsceneList.Add(button);
        }
    }
    /// <summary>
    /// Must be called every frame by the owner: it first drains the queued actions, then checks F1,
    /// then refreshes the noclip label while open.
    /// </summary>
    public void doUpdate()
    {
        foreach (var c in callbacks)
        {
            c();
        }
        // Clearing after the loop means each queued action runs exactly once.
        callbacks.Clear();
        if (InputFixed.GetKeyDown(DEBUG_MENU_KEY))
        {
            SetMenuState(!menuOpen);
        }

        if (menuOpen)
        {
            noclipButton.text = "Noclip: " + (PiperMain.p.game.playerObject.noclip ? "ON" : "OFF");
        }
    }

    /// <summary>
    /// Opening or closing also notifies session activity and tells the player controller, so
    /// callers should use this instead of toggling the container directly.
    /// </summary>
    public void SetMenuState(bool state)
    {
        menuOpen = state;
        PiperMain.p.sessionActivity.OnMenuState(MenuId.Debug, state);
        container.style.display = menuOpen ? DisplayStyle.Flex : DisplayStyle.None;
        FindFirstObjectByType<FirstPersonController>().SetMenuState(state);

        if (menuOpen)
        {
            // Synced without notification so opening the menu does not queue a start or stop
            // recording action.
            if (!inert) replayRecordToggle.SetValueWithoutNotify(PiperMain.p.game.isRecordingReplay());
            // Every open rebuilds the research, cutscene, replay and level chunk lists, resetting
            // their selections.
            RefreshResearchNodeDropdown();
            SetUpCutsceneList();
            SetUpReplayList();
            RefreshLevelChunkDropdown();
        }
    }
}
