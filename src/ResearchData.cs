/// <summary>
/// Answers research-unlock queries by reading the goal data of the WorldData it belongs to.
/// </summary>
public class ResearchData
{
	public WorldData data;

	public bool getUnlocked(ResearchId id)
	{
		return data.goalData.debugTechCheat;
	}
}
