/// <summary>
/// Pairs a connection point's type with an inventory item type.
/// </summary>
public class ConnectionPointPrototype
{
	public ConnectionPointType connectionType;
	public InventoryItemPrototypeId staticItemType;
}
