/*
 * Holds the one shared prototype table, mapping each prop id to its display name and to the
 * inventory item and amount that placing it costs. World.apply reads this table to check and
 * charge the player's inventory. WorkshopTooltip reads it to show a prop's name and cost.
 */
using System.Collections.Generic;

public static class PropPrototypes
{
	/// <summary>
	/// Every PropPrototypeId member has an entry, so indexing with any of them finds a value. Only
	/// Slot Crafter (5) and Access Server (3) set maxLevel; every other entry keeps the default of
	/// zero.
	/// </summary>
	public static Dictionary<PropPrototypeId, PropPrototype> instance = new Dictionary<PropPrototypeId, PropPrototype>
	{
		[PropPrototypeId.ResearchNode] = new PropPrototype { name = "Research Node", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 50 },
		[PropPrototypeId.SourceSingle] = new PropPrototype { name = "Aether Source", craftCostItemId = InventoryItemPrototypeId.Aether, craftCost = 10 },
		[PropPrototypeId.SourceSpark] = new PropPrototype { name = "Spark Source", craftCostItemId = InventoryItemPrototypeId.Spark, craftCost = 10 },
		[PropPrototypeId.DataPanel] = new PropPrototype { name = "Data Panel", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 5 },
		[PropPrototypeId.Workshop] = new PropPrototype { name = "Workshop", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 20 },
		[PropPrototypeId.WorkshopDouble] = new PropPrototype { name = "Double Workshop", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 40 },
		[PropPrototypeId.SlotCrafter] = new PropPrototype { name = "Slot Crafter", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 30, maxLevel = 5 },
		[PropPrototypeId.AccessServer] = new PropPrototype { name = "Access Server", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 30, maxLevel = 3 },
		[PropPrototypeId.Pipe] = new PropPrototype { name = "Pipe", craftCostItemId = InventoryItemPrototypeId.Metal, craftCost = 1 },
	};
}
