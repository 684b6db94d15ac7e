/*
 * Holds the current interaction mode, forwards each doUpdate to it and shows its name in a panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

public class InteractionModeSelector : MonoBehaviour
{
	public List<InteractionMode> allModes = new List<InteractionMode>();
	public InteractionMode CurrentMode;
	Label modeLabel;

	void Awake()
	{
		CurrentMode = GetComponent<SuperToolInteraction>();
	}

	/// <summary>
	/// Must run before any SkipToMode, which writes to the label created here.
	/// </summary>
	public void setupUi()
	{
		modeLabel = new Label { name = "mode" };
		UiPanel.Create(transform, "ModePanel", GetComponent<ScreenUIHolder>().panelSettings, 1).content.Add(modeLabel);
		SkipToMode(CurrentMode);
	}

	public void SkipToMode(InteractionMode mode)
	{
		CurrentMode = mode;
		// Drops "Interaction" from the type name, so ObjectPlacerInteraction shows as "Mode:
		// ObjectPlacer".
		modeLabel.text = "Mode: " + mode.GetType().Name.Replace("Interaction", "");
	}

	public void doUpdate()
	{
		CurrentMode.doUpdate();
	}
}
