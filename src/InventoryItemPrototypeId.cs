/// <summary>
/// Item kinds; MAX_VALUE sizes arrays and is not an item.
/// </summary>
public enum InventoryItemPrototypeId
{
	None,
	Water,
	Aether,
	Spark,
	Metal,
	MAX_VALUE
}
