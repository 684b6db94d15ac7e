/// <summary>No music ships with this build: nothing to play.</summary>
public class MusicManager
{
	public void doUpdate() {}
}
