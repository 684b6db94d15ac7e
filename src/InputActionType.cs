/// <summary>
/// Whether an action places a prop or a research node.
/// </summary>
public enum InputActionType
{
	PlaceProp,
	PlaceResearchNode
}
