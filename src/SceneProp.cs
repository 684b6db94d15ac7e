using UnityEngine;

/// <summary>A prop placed in a level chunk by the level designer.</summary>
public class SceneProp : MonoBehaviour
{
	public PropPrototypeId prototypeId;
	public ResearchId researchId;
}
