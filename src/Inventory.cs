/// <summary>
/// Per-item counts and seen flags in arrays indexed by the item enum value, sized MAX_VALUE so that
/// None through Metal fit.
/// </summary>
public class Inventory
{
	public int[] counts = new int[(int)InventoryItemPrototypeId.MAX_VALUE];
	public bool[] seen = new bool[(int)InventoryItemPrototypeId.MAX_VALUE];

	public int getCount(InventoryItemPrototypeId id) => counts[(int)id];
	public void setCount(InventoryItemPrototypeId id, int count) => counts[(int)id] = count;
	public bool getSeen(InventoryItemPrototypeId id) => seen[(int)id];
	public void setSeen(InventoryItemPrototypeId id, bool value) => seen[(int)id] = value;
}
