using UnityEngine;

/// <summary>An indicator object shown while on.</summary>
public class BaseIndicator : MonoBehaviour
{
	public void SetState(bool on, bool instant)
	{
		gameObject.SetActive(on);
	}
}
