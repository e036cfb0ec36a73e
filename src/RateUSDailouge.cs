using UnityEngine;

/// <summary>
/// The rate-us callout: waits out of view until LastScene calls it in.
/// </summary>
public class RateUSDailouge : MonoBehaviour
{
	public void ShowCallOut ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0f, "y", 0f));
	}
}
