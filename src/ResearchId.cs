/// <summary>
/// Research kinds: None doubles as Invalid, and MAX_VALUE counts the members before it and sizes
/// ResearchNodesBuilt's array.
/// </summary>
public enum ResearchId
{
	None,
	Invalid = None,
	Filtration,
	Distillation,
	Fusion,
	MAX_VALUE
}
