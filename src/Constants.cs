/*
 * Shared values: an all-ones id for spectators, the default network port, the saves folder under
 * the data path, and each research's name and input fluids.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Constants
{
	public static readonly NetUid spectatorGuid = new NetUid { a = ulong.MaxValue, b = ulong.MaxValue };
	public static int defaultPort = 27420;

	/// <summary>
	/// Computed on each read, so it follows the data path set at startup.
	/// </summary>
	public static string saveGameFolder => Path.Join(Application.persistentDataPath, "saves");

	public static Dictionary<ResearchId, ResearchInfo> researchDescriptions = new Dictionary<ResearchId, ResearchInfo>
	{
		[ResearchId.Filtration] = new ResearchInfo { name = "Filtration", inputFluids = new[] { InventoryItemPrototypeId.Water } },
		[ResearchId.Distillation] = new ResearchInfo { name = "Distillation", inputFluids = new[] { InventoryItemPrototypeId.Water, InventoryItemPrototypeId.Aether } },
		[ResearchId.Fusion] = new ResearchInfo { name = "Fusion", inputFluids = new[] { InventoryItemPrototypeId.Aether, InventoryItemPrototypeId.Spark } },
	};
}
