/*
 * Holds the panel settings assigned to this object in the scene.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class ScreenUIHolder : MonoBehaviour
{
	public PanelSettings panelSettings;
}
