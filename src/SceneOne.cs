using UnityEngine;
using System.Collections;

public class SceneOne : MonoBehaviour 
{
	/// <summary>
	/// Empty Start, kept so the component still shows an enable checkbox in the Inspector.
	/// </summary>
	void  Start () 
	{
	
	}

	void Update () 
	{
		// GetKeyDown is true only on the frame Escape goes down, so one press goes back one scene.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	IEnumerator next_btn()
	{
		GameObject.Find ("Button_Sound").GetComponent<AudioSource>().Play ();
		
		// The 0.3 s wait lets the button click start playing before the scene is unloaded.
		yield return new WaitForSeconds(0.3f);
		
		Application.LoadLevel(Application.loadedLevel+ 1);
	}
}
