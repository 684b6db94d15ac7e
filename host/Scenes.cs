/*
 * Builds a scene in code when SceneManager asks for one. It always makes a UI object carrying
 * every screen component and the three interaction modes, a spawn point, the player and PiperGame.
 * MainMenu stops there. Any other name adds one level chunk with its props, plus a research node
 * trigger wired to a light, a highlight and five state materials.
 */
using UnityEngine;
using UnityEngine.UIElements;

/// <summary>Builds each scene in code, as Unity would load it from the scene file.</summary>
public static class Scenes
{
	public static void build(string scene)
	{
		var ui = new GameObject("UI");
		ui.AddComponent<ScreenUIHolder>().panelSettings = new PanelSettings();
		ui.AddComponent<GameHud>();
		ui.AddComponent<ScreenEffectsController>();
		ui.AddComponent<DebugMenu>();
		ui.AddComponent<MainMenu>();
		ui.AddComponent<EscapeMenu>();
		// SuperToolInteraction is added before InteractionModeSelector, whose Awake takes it from
		// this object as the starting mode.
		InteractionMode[] modes = { ui.AddComponent<SuperToolInteraction>(), ui.AddComponent<ObjectPlacerInteraction>(), ui.AddComponent<ResearchNodePlacerInteraction>() };
		ui.AddComponent<InteractionModeSelector>().allModes.AddRange(modes);

		// Spawn at eye height 1.7 m with no rotation, so the player starts facing +Z.
		new GameObject("Spawn").AddComponent<RespawnTransform>().transform.position = new Vector3(0, 1.7f, 0);
		new GameObject("Player").AddComponent<FirstPersonController>();
		new GameObject("PiperGame").AddComponent<PiperGame>();
		if (scene == "MainMenu")
			return;

		var chunk = new GameObject("Chunk A").AddComponent<LevelChunk>();
		chunk.id = 1;
		// Centred at z 10 with size 40 × 20 × 40, the bounds span x -20..20, y -10..10 and z
		// -10..30, enclosing every prop below.
		chunk.bounds = new Bounds(new Vector3(0, 0, 10), new Vector3(40, 20, 40));
		prop(chunk, PropPrototypeId.Workshop, new Vector3(-6, 0, 8));
		prop(chunk, PropPrototypeId.WorkshopDouble, new Vector3(6, 0, 8));
		prop(chunk, PropPrototypeId.DataPanel, new Vector3(0, 1, 15));
		prop(chunk, PropPrototypeId.SlotCrafter, new Vector3(-6, 0, 14));
		prop(chunk, PropPrototypeId.SlotCrafter, new Vector3(6, 0, 14));
		prop(chunk, PropPrototypeId.AccessServer, new Vector3(0, 0, 20));
		// Three pipe props side by side at x -1, 0 and 1, z 10.
		for (int i = 0; i < 3; i++)
			prop(chunk, PropPrototypeId.Pipe, new Vector3(-1 + i, 0, 10));

		var trigger = new GameObject("Research Node Trigger");
		// Two metres ahead of the spawn at the same height. The default unit box collider's near
		// face is then 1.5 m away, inside the 3 m look ray, so the player looks at the trigger
		// from the start.
		trigger.transform.position = new Vector3(0, 1.7f, 2);
		trigger.AddComponent<BoxCollider>();
		var light = new GameObject("Light").AddComponent<MeshRenderer>();
		light.transform.SetParent(trigger.transform);
		var highlight = new GameObject("Highlight").AddComponent<BaseIndicator>();
		highlight.transform.SetParent(trigger.transform);
		var placement = trigger.AddComponent<ResearchNodePlacementTrigger>();
		placement.researchId = ResearchId.Filtration;
		placement.unlockedMaterial = new Material("unlocked");
		placement.lockedMaterial = new Material("locked");
		placement.cantAffordMaterial = new Material("can't afford");
		placement.placedMaterial = new Material("built");
		placement.readyMaterial = new Material("ready");
		placement.lightIndicator = light;
		placement.highlightedIndicator = highlight;
	}

	static void prop(LevelChunk chunk, PropPrototypeId type, Vector3 position)
	{
		// Named after its type and positioned before parenting. SetParent keeps the world position
		// by default.
		var sceneProp = new GameObject(type.ToString()).AddComponent<SceneProp>();
		sceneProp.prototypeId = type;
		sceneProp.transform.position = position;
		sceneProp.transform.SetParent(chunk.transform);
	}
}
