using UnityEngine;

/// <summary>No screen effect assets ship with this build: nothing to show.</summary>
public class ScreenEffectsController : MonoBehaviour
{
	public void Setup() {}
	public void doUpdate() {}
}
