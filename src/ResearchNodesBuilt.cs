/// <summary>
/// Built flag per research, indexed by its ResearchId value; the index MAX_VALUE is itself out of
/// range.
/// </summary>
public class ResearchNodesBuilt
{
	public bool[] built = new bool[(int)ResearchId.MAX_VALUE];

	public bool getNodeBuilt(ResearchId id) => built[(int)id];
	public void setNodeBuilt(ResearchId id, bool value) => built[(int)id] = value;
}
