/*
 * Sets GameManager's rate flag on start, shows the RateUSDailouge call-out three seconds later,
 * and steps back one scene on Escape.
 */
using System.Collections;
using UnityEngine;
public class LastScene : UnityEngine.MonoBehaviour
{
	private void Start()
	{
		GameManager.Instance.b_isRateCall = true;
		base.StartCoroutine("RateUsCall");
	}
	private IEnumerator RateUsCall()
	{
		yield return new UnityEngine.WaitForSeconds(3f);
		UnityEngine.Object.FindObjectOfType<RateUSDailouge>().ShowCallOut();
	}
	private void Update()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			// Goes back to the previous build index once per press.
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel - 1);
		}
	}
}
