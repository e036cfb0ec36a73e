using UnityEngine;

/// <summary>
/// Bobs its arrow up and down once enabled.
/// </summary>
public class DownArrowEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("y", transform.position.y - 0.3f, "looptype", iTween.LoopType.pingPong));
	}
}
