/// <summary>No sound effects ship with this build: nothing to play.</summary>
public class SoundEffectManager
{
	public void doUpdate() {}
}
