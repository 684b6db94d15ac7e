/*
 * Makes a named child GameObject under a parent, with a UIDocument using the given panel settings
 * and sorting order, and wraps it; content is the document's root element.
 */
using UnityEngine;
using UnityEngine.UIElements;

/// <summary>A child object holding a UIDocument; content is its root element.</summary>
public class UiPanel
{
	public UIDocument document;
	public VisualElement content => document.rootVisualElement;

	public static UiPanel Create(Transform parent, string name, PanelSettings panelSettings, int sortingOrder)
	{
		var panelObject = new GameObject(name);
		panelObject.transform.SetParent(parent);
		var panel = new UiPanel { document = panelObject.AddComponent<UIDocument>() };
		panel.document.panelSettings = panelSettings;
		panel.document.sortingOrder = sortingOrder;
		return panel;
	}
}
