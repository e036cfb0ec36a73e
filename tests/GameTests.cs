// The game's jobs, played as the host plays them: levels loaded, frames run, pointer, keys and
// button messages. The engine is one global, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so every test starts from Host.Start's freshly cleared
/// world.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Debug.Log writes to the console, so lines such as "OpenURL …" and "interstitial asked
		// for: …" land in output for the asserts.
		Console.SetOut(output);
		Host.Start();
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	/// <summary>
	/// A name that matches nothing gives a new blank placeholder, not null, so a wrong name shows
	/// up as default values.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// The stub's GetComponent adds a missing AudioSource, so an object without one reads as not
	/// playing.
	/// </summary>
	static bool Plays(string name) { return Find(name).GetComponent<AudioSource>().isPlaying; }
	static string Text(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }

	static void At(string name, float x, float y)
	{
		// Positions are compared to two decimal places.
		Assert.Equal(x, Find(name).transform.position.x, 2);
		Assert.Equal(y, Find(name).transform.position.y, 2);
	}

	// Waits for the oldest balloon up to carry the tag, popping the others.
	static DestroyBallon Balloon(string tag)
	{
		// No balloon exists at 4.9 s and one does at 5.1 s, so waiting 5 s and then 1 s more has
		// one up.
		Run("load 4", "wait 5");
		for (;;)
		{
			Run("wait 1");
			// FindObjectOfType walks the live list in creation order, so it returns the oldest
			// balloon still up.
			DestroyBallon balloon = UnityEngine.Object.FindObjectOfType<DestroyBallon>();
			if (balloon.tag == tag)
				return balloon;
			// Popping a balloon with the wrong tag brings the next oldest to the front; the loop
			// runs until one carries the tag.
			Run("tap " + balloon.name);
		}
	}

	[Fact]
	public void MusicPlaysOnInTheNextLevelAndTheSecondTuneTakesOverBackOnTheMenu()
	{
		Run("wait 0.1");
		Assert.True(Plays("s_bg"));
		// The level changes after the press, between 0.2 s and 0.4 s, as the menu test shows. The
		// music stays on in the new level.
		Run("press MainMenu play_btn", "wait 0.4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Plays("s_bg"));
		Run("key Escape", "wait 0.1");
		Assert.False(Plays("s_bg"));
		Assert.True(Plays("s_bg2"));
	}

	[Fact]
	public void MenuBringsItsPartsInBlinksRedOpensTheLinksAndPlays()
	{
		Run("wait 2.5");
		At("Tray", 0, -3.43f);
		At("Title1", 0, 3.1f);
		At("Title2", -0.07f, 1.94f);
		At("Play_Button", 0, -2.6f);
		At("More_Button", 2.44f, -3.91f);
		At("Privacy_policy", -2.48f, -3.91f);
		float alpha = Find("Red").GetComponent<tk2dSprite>().color.a;
		Run("wait 0.4");
		Assert.NotEqual(alpha, Find("Red").GetComponent<tk2dSprite>().color.a);
		Links_Fun links = UnityEngine.Object.FindObjectOfType<Links_Fun>();
		Run("press MainMenu more_btn", "press MainMenu privacy_btn", "wait 0.4");
		Assert.Contains("OpenURL " + links.more, output.ToString());
		Assert.Contains("OpenURL " + links.privacy, output.ToString());
		Run("press MainMenu play_btn", "wait 0.2");
		// At 0.2 s after the press the menu is still loaded; by 0.4 s level 1 is.
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SceneOneGoesOnWithNextAndBackWithEscape()
	{
		Run("load 1", "press SceneOne next_btn", "wait 0.4");
		Assert.Equal(2, Application.loadedLevel);
		Run("load 1", "key Escape");
		Assert.Equal(0, Application.loadedLevel);
		// Held on, Escape goes back one level only, from the next level as from this one.
		foreach (int level in new[] { 2, 3 })
		{
			Run("load " + level);
			// Escape is held over five frames. Frame copies key into last each frame, so
			// GetKeyDown is true only on the first, and just one level is stepped back.
			Input.key = KeyCode.Escape;
			Run("wait 0.1");
			Input.key = KeyCode.None;
			Assert.Equal(level - 1, Application.loadedLevel);
		}
	}

	[Fact]
	public void SceneTwoDrivesToTheSelectedOrgan()
	{
		// GameManager is kept across loads, so the selection set before "load 2" holds in
		// SceneTwo.
		Run("set GameManager selection 2", "load 2", "wait 5.5");
		At("Ambulance", -0.801f, -2.487f);
		Assert.Equal("ambulance-4", Find("Ambulance").GetComponent<tk2dSprite>().CurrentSprite.name);
		At("Next_Button", 2.68f, 3.07f);
		Assert.False(Plays("Ambulance_Sound"));
	}

	[Fact]
	public void SceneTwoDrivesNowhereForASelectionOutsideOneToFour()
	{
		Run("set GameManager selection 5", "load 2", "wait 12");
		At("Ambulance", 0, 0);
		Assert.True(Plays("Ambulance_Sound"));
	}

	[Fact]
	public void SceneThreeRunsTheWholeCheckUp()
	{
		Run("load 3", "wait 1.1", "drag Thermameter Thermameter_Collider", "wait 8.5");
		Assert.Equal("99", Text("Text1"));
		Run("drag Mask Mask_Collider", "wait 3.2", "press Scene_3 bp_checker_btn", "wait 8.4");
		Assert.Equal("130", Text("Upper_Bp"));
		Assert.Equal("80", Text("Lower_Bp"));
		Run("drag Heart_Checker Heart_Checker_Collider", "wait 1.1");
		Assert.True(Find("heart_line").activeSelf);
		// The waits give each step's coroutines and tweens time to finish before the next drag.
		Run("wait 5", "drag Injection Injection_Collider", "wait 0.6", "drag Injection_Filler Injection_Filler_Collider", "wait 0.6");
		Assert.Equal(130.476f, Find("Injection_Filler").transform.eulerAngles.z, 2);
		// The second drag of Injection goes to Hand_Collider, the target Drag uses when i is 1.
		Run("tap Injection", "wait 3.4", "drag Injection Hand_Collider", "wait 3.6");
		Assert.Equal("Injection_Losing", Find("Injection").GetComponent<tk2dSpriteAnimator>().playing);
		Assert.True(Plays("Hurt"));
		At("Next_Button", 2.68f, 3.13f);
		Run("press Scene_3 next_btn", "wait 0.4");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Contains("interstitial asked for: ads", output.ToString());
	}

	[Fact]
	public void SceneThreeHeadScannerScansAndShowsNext()
	{
		Run("load 3", "press Scene_3 head_scanner_btn", "wait 3.7");
		At("Head_Scanner", -0.07f, 10);
		Assert.Equal(3.5f, Find("Head_Scanner").transform.localScale.y, 2);
		At("Next_Button", 2.68f, 2.57f);
	}

	[Fact]
	public void AToolLetGoAwayFromItsTargetGoesBackAndStaysDraggable()
	{
		// Moving Mask to (4,4) gives a spot off the thermometer's target, so the drop fails and
		// the tool returns to its start.
		Run("load 3", "wait 1.1", "set Mask position 4,4", "drag Thermameter Mask");
		At("Thermameter", 0.05f, -3.94f);
		Run("drag Thermameter Thermameter_Collider", "wait 0.6");
		At("Thermameter", 0.93f, 2.13f);
	}

	[Fact]
	public void TheSyringeButtonFiresOnlyOnce()
	{
		// Two taps in a row still leave one Drag on Injection.
		Run("load 3", "press Scene_3 injection_filler_drag", "wait 0.3", "tap Injection", "tap Injection", "wait 3.4");
		Assert.Single(Find("Injection").GetComponents<Drag>());
	}

	[Fact]
	public void SceneFiveSendsBalloonsCountsDownAndShowsTheWinOrLossPanel()
	{
		// D_final starts at (0,10) so its move to (0,0) can be checked.
		Run("load 4", "set D_final position 0,10", "wait 4.9");
		Assert.Null(UnityEngine.Object.FindObjectOfType<DestroyBallon>());
		Run("wait 0.2");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<DestroyBallon>());
		Assert.Equal("59", Text("time"));
		// The panel's move restarts every frame, so it closes in on its place.
		Run("set SceneFive ScoreCounter 25", "wait 8");
		At("D_final", 0, 0);
		// Child 4 has scale 1 after a score of 25 and scale 0 after a full countdown with no
		// score.
		Assert.Equal(1, Find("D_final").transform.GetChild(4).localScale.x);
		Assert.Equal("59", Text("time"));
		Run("load 4", "set D_final position 0,10", "wait 72");
		Assert.Equal("0", Text("time"));
		At("D_final", 0, 0);
		Assert.Equal(0, Find("D_final").transform.GetChild(4).localScale.x, 2);
	}

	[Fact]
	public void ATappedGiftBalloonPopsAndItsGiftFliesToTheScore()
	{
		DestroyBallon balloon = Balloon("balloon");
		// A copy left at (0,3) checks that popping one balloon leaves others standing.
		GameObject other = (GameObject)UnityEngine.Object.Instantiate(balloon.gameObject, new Vector2(0, 3), Quaternion.identity);
		int score = UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter;
		// The gift's clone is expected to end at score's position, shrunk to scale 0.
		Run("set score position 3,4", "tap " + balloon.name, "wait 0.6");
		// A destroyed object equals null.
		Assert.True(balloon == null);
		Assert.False(other == null);
		Assert.Equal(score + 1, UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter);
		At("gift_new(Clone)", 3, 4);
		Assert.Equal(0, Find("gift_new(Clone)").transform.localScale.x, 2);
	}

	[Fact]
	public void TheScoreNeverPassesTwentyFive()
	{
		DestroyBallon balloon = Balloon("balloon");
		Run("set SceneFive ScoreCounter 25", "tap " + balloon.name);
		Assert.True(balloon == null);
		Assert.Equal(25, UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter);
	}

	[Fact]
	public void AnEmptyBalloonPopsWithoutScoring()
	{
		DestroyBallon balloon = Balloon("empty");
		int score = UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter;
		Run("tap " + balloon.name);
		Assert.True(balloon == null);
		Assert.Equal(score, UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter);
	}

	[Fact]
	public void ABalloonAboveTheTopIsRemoved()
	{
		Run("load 4", "wait 5.1");
		DestroyBallon balloon = UnityEngine.Object.FindObjectOfType<DestroyBallon>();
		Run("wait 1");
		Assert.False(balloon == null);
		// At y 5.5 the balloon is above the top and is gone within a second.
		balloon.transform.position = new Vector2(0, 5.5f);
		Run("wait 1");
		Assert.True(balloon == null);
	}

	[Fact]
	public void SceneEightGivesTheMedicineAndGoesOn()
	{
		// Level 5 is Scene8.
		Run("load 5", "wait 0.3", "drag Medicine2 Medicine2_Collider", "wait 1.4");
		At("Medicine2", -0.088f, 0.748f);
		Assert.Equal("mouth-1", Find("Mouth").GetComponent<tk2dSprite>().CurrentSprite.name);
		At("Next_Button", 2.68f, 3.22f);
		Run("press Scene8 next_btn", "wait 0.4");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Contains("interstitial asked for: ads", output.ToString());
	}

	[Fact]
	public void LastSceneCallsTheRateUsCalloutInAfterThreeSeconds()
	{
		// The callout is still at (0,10) after 2.9 s and at (0,0) by 3.6 s.
		Run("load 6", "wait 2.9");
		At("RateUs", 0, 10);
		Run("wait 0.7");
		At("RateUs", 0, 0);
	}
}
