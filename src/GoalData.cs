/// <summary>
/// Goal progress, debug cheat flags and research points produced.
/// </summary>
public struct GoalData
{
	public bool endSequenceStarted;
	public bool debugTechCheat;
	public bool debugAccessCheat;
	public int researchPointsProduced;
}
