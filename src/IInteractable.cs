/*
 * What a looked-at object offers: interaction for each mode, and its primary verb or error.
 */
using UnityEngine;

public interface IInteractable
{
	void Interact(InteractionMode interactionMode);
	bool IsInteractable(InteractionMode interactionMode);
	void GetPrimaryVerb(out string text, out bool actionEnabled, out string errorMessage);
	GameObject GetGameObject();
}
