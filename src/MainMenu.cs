/*
 * Plays the main menu's intro and runs its buttons. Start clears bg, starts a blinking red
 * overlay, slides "Tray" into place with iTween, then makes the titles, play button and the more
 * and privacy buttons jump in on a staggered DOTween schedule. The button coroutines each play a
 * click sound, wait 0.3 s, then load the next scene or open a Links_Fun address.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class MainMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// red_bg keeps restarting itself for as long as this stays false.
	/// </summary>
	private bool bg;
	private IEnumerator Start()
	{
		this.bg = false;
		base.StartCoroutine(this.red_bg());
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// The tray move starts at 0.5 s; the titles follow at 0.8 s, the play button at 1.3 s, and
		// the more and privacy buttons at 1.6 s.
		iTween.MoveTo(UnityEngine.GameObject.Find("Tray"), iTween.Hash(new object[]
		{
			"x",
			0f,
			"y",
			-3.43f
		}));
		yield return new UnityEngine.WaitForSeconds(0.3f);
        // DOJump arguments are the target position, a jump height of 2, a single jump and a 0.5 s
        // duration.
        UnityEngine.GameObject.Find("Title1").transform.DOJump(new UnityEngine.Vector2(0f, 3.1f), 2f, 1, 0.5f);
        UnityEngine.GameObject.Find("Title2").transform.DOJump(new UnityEngine.Vector2(-0.07f, 1.94f), 2f, 1, 0.5f);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.GameObject.Find("Play_Button").transform.DOJump(new UnityEngine.Vector2(0f, -2.6f), 2f, 1, 0.5f);
		yield return new UnityEngine.WaitForSeconds(0.3f);
        GameObject.Find("More_Button").transform.DOJump(new UnityEngine.Vector2(2.44f, -3.91f), 2f, 1, 0.5f);
        UnityEngine.GameObject.Find("Privacy_policy").transform.DOJump(new UnityEngine.Vector2(-2.48f, -3.91f), 2f, 1, 0.5f);
		yield break;
	}
	private IEnumerator red_bg()
	{
		yield return new UnityEngine.WaitForSeconds(0.4f);
		// One blink lasts 0.8 s: 0.4 s wait, 35% alpha, a 0.4 s wait, then fully transparent.
		UnityEngine.GameObject.Find("Red").GetComponent<tk2dSprite>().color = new UnityEngine.Color(1f, 1f, 1f, 0.35f);
		yield return new UnityEngine.WaitForSeconds(0.4f);
		UnityEngine.GameObject.Find("Red").GetComponent<tk2dSprite>().color = new UnityEngine.Color(1f, 1f, 1f, 0f);
		if (!this.bg)
		{
			// The next cycle runs as a fresh coroutine rather than a loop.
			base.StartCoroutine(this.red_bg());
		}
		yield break;
	}
	private void Update()
	{
	}
	private IEnumerator play_btn()
	{
		UnityEngine.GameObject.Find("Button_Sound").GetComponent<UnityEngine.AudioSource>().Play();
		// The 0.3 s wait lets the click sound start before the scene changes.
		yield return new UnityEngine.WaitForSeconds(0.3f);
		// The next build index must be the first game scene, so the menu has to sit directly
		// before it in build order.
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel + 1);
		yield break;
	}
	private IEnumerator more_btn()
	{
		UnityEngine.GameObject.Find("Button_Sound").GetComponent<UnityEngine.AudioSource>().Play();
		yield return new UnityEngine.WaitForSeconds(0.3f);
		UnityEngine.Application.OpenURL(UnityEngine.Object.FindObjectOfType<Links_Fun>().more);
		yield break;
	}
	private IEnumerator privacy_btn()
	{
		UnityEngine.GameObject.Find("Button_Sound").GetComponent<UnityEngine.AudioSource>().Play();
		yield return new UnityEngine.WaitForSeconds(0.3f);
		UnityEngine.Application.OpenURL(UnityEngine.Object.FindObjectOfType<Links_Fun>().privacy);
		yield break;
	}
}
