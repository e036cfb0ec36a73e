/*
 * Plays the ambulance scene for the organ chosen earlier. GameManager.Instance.selection from 1 to
 * 4 picks the brain, heart, lungs or stomach, which starts spinning and hopping, and starts the
 * matching ambulance route coroutine. Each route drives the ambulance through timed linear legs,
 * swapping its sprite between legs, then slides in Next_Button and stops the siren. The
 * WaitForSeconds after each leg matches that leg's time, so changing a leg's time means changing
 * the wait after it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneTwo : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Any selection outside 1 to 4 skips every branch: nothing animates and Next_Button never
		// comes in, yet the ambulance sound below still starts and this script never stops it.
		if (GameManager.Instance.selection == 1) 
		{
			GameObject.Find ("Brain").GetComponent<Rotation>().enabled = true;
			
			// SetLoops(-1) repeats the hop without end, restarting from its start each time; the
			// brain hops to (-2.12, 1.34) at height 2 once per second.
			GameObject.Find ("Brain").transform.DOJump(new Vector2 (-2.12f, 1.34f),
			                           2.0f, 1, 1f, false).SetLoops(-1);  
			
			StartCoroutine(brain_wait());
		} 
		else if(GameManager.Instance.selection == 2) 
		{    		
			GameObject.Find ("Heart").GetComponent<Rotation>().enabled = true;
			
			GameObject.Find ("Heart").transform.DOJump(new Vector2 (-2.16f, -1.23f),
			                           2.0f, 1, 1f, false).SetLoops(-1);
			
			StartCoroutine(heart_wait());
		} 
		else if (GameManager.Instance.selection == 3) 
		{  
			GameObject.Find ("Lungs").GetComponent<Rotation>().enabled = true;
			GameObject.Find ("Lungs").transform.DOJump(new Vector2 (1.89f, 1.11f),
			                           2.0f, 1, 1f, false).SetLoops(-1);
			
			StartCoroutine(lungs_wait());
		} 
		else if (GameManager.Instance.selection == 4) 
		{ 		
			GameObject.Find ("Stomach").GetComponent<Rotation>().enabled = true;
			
			// The stomach's hop height is 1, half that of the other organs.
			GameObject.Find ("Stomach").transform.DOJump(new Vector2 (1.4f, 3.54f),
			                         1.0f, 1, 1f, false).SetLoops(-1);

			StartCoroutine(stomach_wait());
						
		}
		// This runs for every selection, after the branch, so the siren starts at the same time as
		// the route's first 0.5 s wait.
		GameObject.Find ("Ambulance_Sound").GetComponent<AudioSource>().Play ();
	}

	/// <summary>
	/// Heart route: a 2 s leg to (-2.104, -3.347), then a second 2 s leg; Next_Button comes in 0.5
	/// s into that leg and the siren stops 1 s in, while the ambulance is still moving.
	/// </summary>
	IEnumerator heart_wait()
	{ 
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash
		               ("x", -2.104f, "y", -3.347f, "time", 2.0f, "easetype",
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4"); 
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -0.801f, "y", -2.487f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 

		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash 
		               ("x", 2.68f, "y", 3.07f)); 
		
		yield return new WaitForSeconds (0.5f);
		
		GameObject.Find ("Ambulance_Sound").GetComponent<AudioSource>().Stop ();
	}

	/// <summary>
	/// Brain route: four legs of 2, 2, 2 and 1 s. The first three are shared with the lungs and
	/// stomach routes, and the sprite is set to ambulance-4 or ambulance-3 before each leg after
	/// the first.
	/// </summary>
	IEnumerator brain_wait()
	{ 
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -2.104f, "y", -3.347f, "time", 2.0f, "easetype",
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 1.35f, "y", -1.230f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-3");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -0.647f, "y", -0.042f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds(2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4");  
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 0.069f, "y", 0.389f,  "time", 1.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		// Next_Button comes in 0.5 s into the final 1 s leg, and the siren stops as that leg ends.
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash 
		               ("x", 2.68f, "y", 3.07f)); 
		
		yield return new WaitForSeconds (0.5f); 
		
		GameObject.Find ("Ambulance_Sound").GetComponent<AudioSource>().Stop ();
	}

	/// <summary>
	/// Lungs route: the brain's first three legs, then a 2 s leg to (0.973, 0.915); Next_Button and
	/// the siren stop both come within that leg.
	/// </summary>
	IEnumerator lungs_wait()
	{ 
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -2.104f, "y", -3.347f, "time", 2.0f, "easetype",
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 1.35f, "y", -1.230f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-3");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -0.647f, "y", -0.042f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4"); 
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 0.973f, "y", 0.915f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash 
		               ("x", 2.68f, "y", 3.07f)); 
		
		yield return new WaitForSeconds (0.5f); 
		
		GameObject.Find ("Ambulance_Sound").GetComponent<AudioSource>().Stop ();
	}

	/// <summary>
	/// Stomach route: the brain's first three legs, then 2 s to (2.091, 1.612) and a final 1 s leg
	/// to (0.616, 2.327).
	/// </summary>
	IEnumerator stomach_wait()
	{
		yield return new WaitForSeconds (0.5f);
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -2.104f, "y", -3.347f, "time", 2.0f, "easetype",
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 1.35f, "y", -1.230f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-3");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", -0.647f, "y", -0.042f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-4"); 
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 2.091f, "y", 1.612f, "time", 2.0f, "easetype", 
		                iTween.EaseType.linear)); 
		
		yield return new WaitForSeconds (2);
		
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SetSprite ("ambulance-3");
		
		iTween.MoveTo (GameObject.Find ("Ambulance"), iTween.Hash 
		               ("x", 0.616f, "y", 2.327f, "time", 1.0f, "easetype", 
		                iTween.EaseType.linear)); 
	
		yield return new WaitForSeconds(0.1f);
		// 0.1 s into the final leg, the ambulance's sorting order is raised to 13, so from then on
		// it draws over sprites with a lower order.
		GameObject.Find ("Ambulance").GetComponent<tk2dSprite>().SortingOrder = 13;
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo (GameObject.Find ("Next_Button"), iTween.Hash 
		               ("x", 2.68f, "y", 3.07f)); 
		
		yield return new WaitForSeconds (0.5f); 
		
		GameObject.Find ("Ambulance_Sound").GetComponent<AudioSource>().Stop ();
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	/// <summary>
	/// Plays the button sound and gives it 0.3 s before loading the scene at the next build index.
	/// </summary>
	IEnumerator next_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds(0.3f);
		
		Application.LoadLevel(Application.loadedLevel+ 1);
	}
}
