/// <summary>
/// Key type of PropPrototypes.instance; World.apply and WorkshopTooltip look up each value there.
/// </summary>
public enum PropPrototypeId
{
	ResearchNode,
	SourceSingle,
	SourceSpark,
	DataPanel,
	Workshop,
	WorkshopDouble,
	SlotCrafter,
	AccessServer,
	Pipe
}
