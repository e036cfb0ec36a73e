/*
 * Drives a timed checkup sequence in which each step slides a tool in, makes it draggable, shows
 * an indicator, and then waits for one of the public handlers or button coroutines here to be
 * called. The chain runs thermometer, mask, blood pressure machine, heart checker, then the
 * syringe filled from its vial and used; the injection path and the separate head scanner path
 * each end by sliding Next_Button in. Each coroutine starts the next with StartCoroutine after
 * fixed WaitForSeconds delays, so changing a tween's position in time means changing the waits
 * around it. The counters t, up and low hold the readout values and start at zero with each new
 * component. Every object is looked up by name with GameObject.Find, which returns null for an
 * unknown name, so renaming a scene object makes its step throw.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneThree : MonoBehaviour 
{
	/// <summary>
	/// Thermometer readout counter shown in Text1; thermameter_wait counts it from 1 to 99.
	/// </summary>
	int t;
	/// <summary>
	/// Upper readout counter shown in Upper_Bp; up_wait counts it from 1 to 130.
	/// </summary>
	int up;
	/// <summary>
	/// Lower readout counter shown in Lower_Bp; low_wait counts it from 1 to 80, and its last step
	/// moves the sequence on.
	/// </summary>
	int low;

	/// <summary>
	/// Set in the Inspector; heart_wait switches it on and off to flash the heart trace, so it must
	/// be assigned.
	/// </summary>
	public GameObject heart_line;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine: after 0.5 s the thermometer hops to (0.05,
	/// -3.94) in one jump of height 2 lasting 0.5 s, and it is only made draggable after that
	/// landing.
	/// </summary>
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(0.5f);

		GameObject.Find ("Thermameter").transform.DOJump(new Vector2 (0.05f, -3.94f),
		                                                       2.0f, 1, 0.5f, false);
		
		yield return new WaitForSeconds (0.5f);

		drag(GameObject.Find("Thermameter"));

		Scalebuttoneffect(GameObject.Find ("Thermameter"));
		// Alpha 1 makes the indicator visible; the looping MoveTo then replays its slide toward
		// the target point over and over.
		GameObject.Find ("Thermameter_Indication").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		iTween.MoveTo(GameObject.Find("Thermameter_Indication"),iTween.Hash
		              ("x",-0.03300062f,"y",2.651042f,"looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// AddComponent adds a new ScaleBtnEffect on every call, so calling this twice on one object
	/// gives it two.
	/// </summary>
	public void Scalebuttoneffect(GameObject Givenobject){
		Givenobject.AddComponent<ScaleBtnEffect>();

	}
	
	/// <summary>
	/// Undoes Scalebuttoneffect. iTween.Stop runs before ScaleTo because Stop ends every iTween on
	/// the object and would otherwise cancel the reset, which brings x and y scale back to 1.
	/// </summary>
	public void Scalebuttoneffectdestroy(GameObject Givenobject){
		Destroy (Givenobject.GetComponent <ScaleBtnEffect> ());
		
		iTween.Stop (Givenobject);
		
		iTween.ScaleTo (Givenobject,
		                iTween.Hash ("x", 1.0f, "y", 1.0f));		
	}

	/// <summary>
	/// Adds a Drag component; dragdestroy removes one again.
	/// </summary>
	public void drag(GameObject Givenobject)
	{
		Givenobject.AddComponent<Drag>();
	}

	public void dragdestroy(GameObject Givenobject){
		Destroy (Givenobject.GetComponent <Drag> ());
	
	}
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	/// <summary>
	/// Thermometer step: plays the placement sound, moves the thermometer to (0.93, 2.13), and
	/// starts the count 0.5 s later.
	/// </summary>
	public void thermameter_drag()
	{
		GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo(GameObject.Find("Thermameter"),iTween.Hash
		              ("x",0.93f,"y",2.13f));
		StartCoroutine(t_wait());
	}

	IEnumerator t_wait()
	{
		yield return new WaitForSeconds (0.5f);

		StartCoroutine(thermameter_wait());
	}

	IEnumerator thermameter_wait()
	{
		// Each call shows one more degree and, while t is at most 98, starts a new copy of itself
		// after 0.05 s. t = 99 is the first value that fails the test, so the readout stops at 99
		// after about 99 × 0.05 ≈ 5 s.
		t++;
		
		GameObject.Find ("Text1").GetComponent <tk2dTextMesh> ().text = t.ToString ();
		
		yield return new WaitForSeconds (0.05f);
		
		if (t <= 98) 
		{
			StartCoroutine(thermameter_wait());
		} 
		else 
		{
			// With the count finished, the thermometer leaves to x = 10, and the mask then slides
			// in and gets the drag and scale setup.
			yield return new WaitForSeconds (0.5f);
			
			iTween.MoveTo (GameObject.Find ("Thermameter"), iTween.Hash 
			               ("x", 10.0f));
			
			yield return new WaitForSeconds (0.5f);
			
			iTween.MoveTo (GameObject.Find ("Mask"), iTween.Hash 
			               ("x", 0.00f, "y", -3.94f));

			drag(GameObject.Find("Mask"));
			
			Scalebuttoneffect(GameObject.Find("Mask"));
			
			yield return new WaitForSeconds (0.5f);
			
			// The indicator is shown 0.5 s after the mask starts moving in, so it appears once the
			// mask has arrived.
			GameObject.Find ("Mask_Indication").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			iTween.MoveTo(GameObject.Find("Mask_Indication"),iTween.Hash
			              ("x",-0.3065831f,"y",1.73594f,"looptype", iTween.LoopType.loop));
		}
	}

	/// <summary>
	/// Mask step: places the mask at (-0.15, 0.66), then mask_wait plays the pumping sound for 2 s
	/// before the mask slides out to x = -10.
	/// </summary>
	public void mask_drag()
	{
		GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();

		iTween.MoveTo(GameObject.Find("Mask"),iTween.Hash
		              ("x",-0.15f,"y",0.66f));
		
		StartCoroutine(mask_wait());
	}

	IEnumerator mask_wait()
	{
		GameObject.Find ("Pumping").GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Pumping").GetComponent<AudioSource>().Stop ();
		
		iTween.MoveTo (GameObject.Find ("Mask"), iTween.Hash
		               ("x", -10.0f, "easetype", iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (0.5f);
		
		// The blood pressure machine comes in and its indicator gets the down arrow effect;
		// bp_checker_btn carries on from here.
		iTween.MoveTo (GameObject.Find ("Bp_Machine"), iTween.Hash 
		               ("x", -2.28f, "y", -3.68f));
		
		yield return new WaitForSeconds (0.5f);
		
		GameObject.Find ("Bp_Indication").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("Bp_Indication").GetComponent<DownArrowEffect>().enabled = true;
	}

	/// <summary>
	/// Disabling the Bp_Pump button first keeps further presses from starting this coroutine again
	/// while it runs.
	/// </summary>
	IEnumerator bp_checker_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();

		GameObject.Find ("Bp_Pump").GetComponent<tk2dButton>().enabled = false;

		GameObject.Find ("Bp_Indication").GetComponent<DownArrowEffect>().enabled = false;
		GameObject.Find ("Bp_Indication").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		GameObject.Find ("Bp_Pump").GetComponent<tk2dSpriteAnimator>().Play ();
		GameObject.Find ("Pump_Sound").GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds(2);
		
		GameObject.Find ("Pump_Sound").GetComponent<AudioSource>().Stop ();
		
		GameObject.Find ("Bp_Pump").GetComponent<tk2dSpriteAnimator>().Stop ();
		GameObject.Find ("Bp_Pump").GetComponent<tk2dSprite>().SetSprite("bg-checker-1");
		
		// Both counters run at the same time. up shows 1 to 130 at 0.03 s a step, about 3.9 s, and
		// low shows 1 to 80 at 0.05 s a step, about 4 s, so low finishes last and only low_wait
		// carries the sequence on.
		StartCoroutine(up_wait());
		StartCoroutine(low_wait());
	}

	IEnumerator up_wait()
	{
		up++;
		
		GameObject.Find ("Upper_Bp").GetComponent <tk2dTextMesh> ().text = up.ToString ();
		
		yield return new WaitForSeconds (0.03f);
		
		// up = 130 is the first value that fails this test, so 130 is the last number shown.
		if (up <= 129) 
		{
			StartCoroutine(up_wait());
		} 
	}

	IEnumerator low_wait()
	{
		low++;
		
		GameObject.Find ("Lower_Bp").GetComponent <tk2dTextMesh> ().text = low.ToString ();
		
		yield return new WaitForSeconds (0.05f);
		
		if (low <= 79)
		{
			StartCoroutine(low_wait());
		} 
		else 
		{
			yield return new WaitForSeconds (0.5f);
			
			iTween.MoveTo (GameObject.Find ("Bp_Machine"), iTween.Hash 
			               ("x", -10.0f));
			
			yield return new WaitForSeconds (0.5f);
			
			// The heart checker comes in and is made draggable; heart_checker_drag carries on from
			// here.
			iTween.MoveTo (GameObject.Find ("Heart_Checker"), iTween.Hash 
			               ("x", -0.23f, "y", -6.1f));

			drag(GameObject.Find("Heart_Checker"));
			
			Scalebuttoneffect(GameObject.Find("Heart_Checker"));

			GameObject.Find ("Heart_Indication").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			GameObject.Find ("Heart_Indication").GetComponent<ScaleBtnEffect>().enabled = true;
		}
	}

	public void heart_checker_drag()
	{ 	GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();

		iTween.MoveTo(GameObject.Find("Heart_Checker"),iTween.Hash
		              ("x", 0.06f,"y",-3.47f));
		StartCoroutine(heart_wait());
	}

	/// <summary>
	/// The heart machine slides in, then heart_line is shown four times for 0.5 s with 0.3 s gaps,
	/// 2.9 s in all, while the beat sound plays.
	/// </summary>
	IEnumerator heart_wait()
	{ 
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Heart_Machine"), iTween.Hash 
		               ("x", 2.15f, "y", -0.64f));
		
		yield return new WaitForSeconds (0.5f);
		
		GameObject.Find ("Beat_Checker_Sound").GetComponent<AudioSource>().Play ();
		heart_line.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		
		heart_line.SetActive(false);
		yield return new WaitForSeconds (0.3f);
		
		heart_line.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		
		heart_line.SetActive(false);
		yield return new WaitForSeconds (0.3f);
		heart_line.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		
		heart_line.SetActive(false);
		yield return new WaitForSeconds (0.3f);
		heart_line.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		heart_line.SetActive(false);

		
		GameObject.Find ("Beat_Checker_Sound").GetComponent<AudioSource>().Stop ();
		
		yield return new WaitForSeconds (0.5f);
		
		// Both heart tools slide off to opposite sides before the syringe and its vial jump in.
		iTween.MoveTo (GameObject.Find ("Heart_Machine"), iTween.Hash 
		               ("x", 10.0f));
		
		iTween.MoveTo (GameObject.Find ("Heart_Checker"), iTween.Hash 
		               ("x", -10.0f));
		
		yield return new WaitForSeconds (0.5f);
		
		//for Injection
		
		GameObject.Find ("Injection").transform.DOJump(new Vector2 (-1.11f, -3.94f),
		                               2.0f, 1, 0.5f, false);
		
		//for filler
		
		GameObject.Find ("Injection_Filler").transform.DOJump(new Vector2 (1.34f, -3.85f),
		                     2.0f, 1, 0.5f, false); 
		
		
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Injection_Bg"), iTween.Hash 
		               ("x", 0.00f, "y", -0.66f));

		// Only Injection is made draggable here; the vial gets its drag in injection_wait1, after
		// injection_drag has been called.
		drag(GameObject.Find("Injection"));
		
		Scalebuttoneffect(GameObject.Find("Injection"));
		
		GameObject.Find ("Injection_Indication1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		iTween.MoveTo(GameObject.Find("Injection_Indication1"),iTween.Hash
		              ("x",-0.02803892f,"y",-0.1954799f,"looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// First syringe step: moves Injection to (-0.696, -0.918) and turns it to -51.116 degrees
	/// about z, then injection_wait1 shows the vial indicator 0.5 s later.
	/// </summary>
	public void injection_drag()
	{
		GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo (GameObject.Find ("Injection"), iTween.Hash 
		               ("x", -0.6958114f, "y", -0.9183093f));
		
		iTween.RotateTo (GameObject.Find ("Injection"), iTween.Hash 
		                 ("z", -51.116f));
		
		StartCoroutine(injection_wait1());
	}

	IEnumerator injection_wait1()
	{
		yield return new WaitForSeconds (0.5f);
		
		GameObject.Find ("Filler_Indication").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		iTween.MoveTo (GameObject.Find ("Filler_Indication"), iTween.Hash 
		               ("x", -0.3496149f, "y", 0.007741928f, "looptype", iTween.LoopType.loop));
		
		drag(GameObject.Find("Injection_Filler"));
		
		Scalebuttoneffect(GameObject.Find("Injection_Filler"));
	}

	/// <summary>
	/// Vial step: moves and turns the vial, then adds a tk2dButton to Injection at runtime so the
	/// syringe can be pressed.
	/// </summary>
	public void injection_filler_drag()
	{ 

		GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo (GameObject.Find ("Injection_Filler"), iTween.Hash 
		               ("x", 0.2831252f, "y", -0.08319002f));
		
		iTween.RotateTo (GameObject.Find ("Injection_Filler"), iTween.Hash 
		                 ("z", 130.476f));

		GameObject.Find ("Injection").AddComponent<tk2dButton>();

		StartCoroutine(filler_wait());
	}

	/// <summary>
	/// The new button is configured only after a 0.2 s wait; its target is Scene_3 and its
	/// ActionDown names injection_btn.
	/// </summary>
	IEnumerator filler_wait()
	{
		yield return new WaitForSeconds (0.2f);
		
		GameObject.Find ("Injection").GetComponent<tk2dButton>().targetObject = GameObject.Find("Scene_3");
		GameObject.Find ("Injection").GetComponent<tk2dButton>().ActionDown = "injection_btn";
		
		GameObject.Find ("Injection_Indication2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Injection_Indication2").GetComponent<DownArrowEffect>().enabled = true;
	}

	/// <summary>
	/// Disables the added button so this runs once, plays the syringe animation for 2.5 s, then
	/// returns Injection to z rotation 0 at (-0.653, -3.865) and sends the vial and its background
	/// off to x = 10.
	/// </summary>
	IEnumerator injection_btn()
	{  
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		
		GameObject.Find ("Injection").GetComponent<tk2dButton>().enabled=false;
		
		GameObject.Find ("Injection_Indication2").GetComponent<iTween>().enabled = false ;
		
		GameObject.Find ("Injection_Indication2").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.MoveTo  (GameObject.Find ("Injection"), iTween.Hash 
		                ("x", -0.4132739f, "y", -0.680383f));
		
		yield return new WaitForSeconds (0.3f);
		
		GameObject.Find ("Injection").GetComponent<tk2dSpriteAnimator>().Play ();
		
		yield return new WaitForSeconds (2.5f);
		
		iTween.MoveTo  (GameObject.Find ("Injection"), iTween.Hash 
		                ("x", -0.6530918f, "y", -3.864637f));
		
		iTween.RotateTo (GameObject.Find ("Injection"), iTween.Hash 
		                 ("z", 0.0f)); 
		
		iTween.MoveTo  (GameObject.Find ("Injection_Filler"), iTween.Hash 
		                ("x", 10.0f));
		
		iTween.MoveTo (GameObject.Find ("Injection_Bg"), iTween.Hash 
		               ("x", 10.0f));
		
		yield return new WaitForSeconds (0.5f);
		
		// Hand_Collider's BoxCollider is enabled only now, after filling and before Injection is
		// made draggable a second time.
		GameObject.Find ("Hand_Collider").GetComponent<BoxCollider>().enabled = true;

		drag(GameObject.Find("Injection"));
		
		Scalebuttoneffect(GameObject.Find ("Injection"));
		
		Object.FindObjectOfType<Drag> ().i = 1;
		
		GameObject.Find ("Injection_Indication3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
		iTween.MoveTo (GameObject.Find ("Injection_Indication3"), iTween.Hash 
		               ("x", -2.213059f, "y", -2.4719f, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Second syringe drag: moves and tilts Injection, then injection2_wait plays Injection_Losing
	/// for 2 s and the hurt sound, and sends the syringe off before Next_Button comes in.
	/// </summary>
	public void injection_drag_again()
	{
		
		GameObject.Find ("Position_Sound").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo(GameObject.Find("Injection"),iTween.Hash
		              ("x",-2.289016f,"y",-3.265566f));
		
		iTween.RotateTo (GameObject.Find ("Injection"), iTween.Hash 
		                 ("z", -40.44f));
		
		StartCoroutine(injection2_wait());
	}

	IEnumerator injection2_wait()
	{
		yield return new WaitForSeconds (0.5f);
		
		GameObject.Find ("Injection").GetComponent<tk2dSpriteAnimator>().Play ("Injection_Losing");
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Hurt").GetComponent<AudioSource>().Play ();
		
		iTween.MoveTo (GameObject.Find ("Injection"), iTween.Hash 
		               ("x", -10.00f));
		
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash 
		               ("x", 2.68f, "y", 3.13f));
	}

	/// <summary>
	/// Head scanner path: the button is disabled and its scale effect removed, then it jumps to
	/// (-0.07, 3.5) while growing to 3.2 × 3.5, stays for 2 s, leaves upward, and Next_Button comes
	/// in at y = 2.57.
	/// </summary>
	IEnumerator head_scanner_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		
		GameObject.Find("Head_Scanner").GetComponent<tk2dButton>().enabled=false;

		Scalebuttoneffectdestroy(GameObject.Find ("Head_Scanner"));
		
		yield return new WaitForSeconds (0.5f); 
		
		GameObject.Find("Head_Scanner").transform.DOJump(new Vector2 (-0.07f, 3.5f),
		                                  0.5f, 1, 0.5f, false);
		
		iTween.ScaleTo(GameObject.Find("Head_Scanner"),iTween.Hash
		               ("x",3.2f,"y",3.5f));
		
		yield return new WaitForSeconds (2);
		
		iTween.MoveTo(GameObject.Find("Head_Scanner"),iTween.Hash
		              ("y",10.0f));
		
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo(GameObject.Find("Next_Button"),iTween.Hash
		              ("x",2.68f,"y",2.57f));
	}

	/// <summary>
	/// The button sound gets 0.3 s before the next scene by build index is loaded; LoadLevel does
	/// not end this method, so ShowInterstitial still runs in the same step.
	/// </summary>
	IEnumerator next_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds(0.3f);
		
		Application.LoadLevel(Application.loadedLevel+ 1);
		DMAD.Instance.ShowInterstitial("ads");
	}
}
