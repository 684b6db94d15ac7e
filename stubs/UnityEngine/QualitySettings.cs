// Stand-in for Unity's QualitySettings.
namespace UnityEngine;
public static class QualitySettings
{
	public static int vSyncCount;
}
