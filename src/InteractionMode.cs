using UnityEngine;

public abstract class InteractionMode : MonoBehaviour
{
	public bool cameFromSuperTool;

	public abstract void doUpdate();

	/// <summary>Ends a placing mode: back to the super tool when it came from there.</summary>
	protected void finishPlacing()
	{
		if (cameFromSuperTool)
			FindObjectOfType<InteractionModeSelector>().SkipToMode(FindObjectOfType<SuperToolInteraction>());
		cameFromSuperTool = false;
	}
}
