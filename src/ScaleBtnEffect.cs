using UnityEngine;

/// <summary>
/// Pulses its object's scale up and back while it lives; the scenes' Scalebuttoneffectdestroy
/// stops the pulse.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("x", transform.localScale.x * 1.1f, "y", transform.localScale.y * 1.1f,
		                                         "looptype", iTween.LoopType.pingPong));
	}
}
