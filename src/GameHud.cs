/*
 * Builds and refreshes the in-game HUD: inventory counts, tooltips for what the player looks at,
 * the primary action line and the debug panel. Setup(true), for the main menu, builds nothing, so
 * toggleHud and doUpdate need Setup(false) first. Each doUpdate reads the world's inventory and
 * the player's look target. AfterWorldLoad clears the inventory labels so they are rebuilt from
 * the new world's inventory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

public class GameHud : MonoBehaviour, IAfterWorldLoad
{
	public bool visible = true;
	public DebugHudPanelElement debugHudPanel;
	UiPanel panel;
	VisualElement inventoryBox = new VisualElement { name = "inventory" };
	Dictionary<InventoryItemPrototypeId, Label> itemLabels = new Dictionary<InventoryItemPrototypeId, Label>();
	VisualElement tooltipBox = new VisualElement { name = "tooltips" };
	GameObject tooltipTarget;
	VisualElement actionLine = new VisualElement { name = "primaryAction" };
	Image actionGlyph = new Image { name = "primaryGlyph" };
	Label actionLabel = new Label { name = "primaryText" };

	public void Setup(bool mainMenuMode)
	{
		if (mainMenuMode)
			return;
		panel = UiPanel.Create(transform, "HudPanel", GetComponent<ScreenUIHolder>().panelSettings, 0);
		panel.content.Add(inventoryBox);
		panel.content.Add(tooltipBox);
		actionLine.Add(actionGlyph);
		actionLine.Add(actionLabel);
		panel.content.Add(actionLine);
		// Starts shown or hidden according to the saved debug HUD setting.
		debugHudPanel = new DebugHudPanelElement { visible = PiperMain.p.settings.debugHudPanelOpen };
		panel.content.Add(debugHudPanel);
	}

	public void toggleHud()
	{
		visible = !visible;
		panel.content.style.display = visible ? DisplayStyle.Flex : DisplayStyle.None;
	}

	public void ResetInventoryDisplay()
	{
		inventoryBox.Clear();
		itemLabels.Clear();
	}

	public void AfterWorldLoad(World world)
	{
		ResetInventoryDisplay();
	}

	public void doUpdate()
	{
		PiperGame game = PiperMain.p.game;
		Inventory inventory = game.world.data.inventory;
		foreach (InventoryItemPrototypeId item in Enum.GetValues(typeof(InventoryItemPrototypeId)))
		{
			// None and MAX_VALUE are not items, and an unseen item gets no label.
			if (item == InventoryItemPrototypeId.None || item == InventoryItemPrototypeId.MAX_VALUE || !inventory.getSeen(item))
				continue;
			if (!itemLabels.TryGetValue(item, out Label label))
				inventoryBox.Add(itemLabels[item] = label = new Label());
			label.text = item + ": " + inventory.getCount(item);
		}

		GameObject target = game.playerObject.lookedAt;
		TooltipProvider provider = target ? target.GetComponent<TooltipProvider>() : null;
		// Tooltips are recreated only when the target changes; they are updated every frame.
		if (target != tooltipTarget)
		{
			tooltipTarget = target;
			tooltipBox.Clear();
			if (provider != null)
				foreach (VisualElement tooltip in provider.createTooltips(TooltipRequestTags.Normal))
					tooltipBox.Add(tooltip);
		}
		provider?.updateTooltips(TooltipRequestTags.Normal);

		IInteractable interactable = target ? target.GetComponent<IInteractable>() : null;
		actionLine.style.display = interactable != null ? DisplayStyle.Flex : DisplayStyle.None;
		if (interactable != null)
		{
			interactable.GetPrimaryVerb(out string verb, out bool actionEnabled, out string errorMessage);
			actionGlyph.sprite = PiperInputGlyphs.Load(PiperMain.p.input.primary);
			// When the action is disabled, the line shows the error message instead of the key and
			// verb.
			actionLabel.text = actionEnabled ? PiperInputText.Resolve("{primary}") + " " + verb : errorMessage;
		}

		// Refreshed only while visible.
		if (debugHudPanel.visible)
			debugHudPanel.doUpdate(game.world, game.playerObject);
	}
}
