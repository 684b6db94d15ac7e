/// <summary>
/// Static description of a placeable prop: display name, the item and amount spent to craft it, and
/// its level cap.
/// </summary>
public class PropPrototype
{
	public string name;
	public InventoryItemPrototypeId craftCostItemId;
	public int craftCost;
	public int maxLevel;
}
