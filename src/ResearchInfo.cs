/// <summary>
/// A research's name and the fluid items it takes as inputs.
/// </summary>
public class ResearchInfo
{
	public string name;
	public InventoryItemPrototypeId[] inputFluids;
}
