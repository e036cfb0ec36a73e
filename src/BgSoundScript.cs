/*
 * Keeps this object alive across scene loads and, when it starts, makes sure one of two background
 * tracks, s_bg or s_bg2, is playing.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization

	void Start () 
	{
		DontDestroyOnLoad (gameObject);
		
		// If both tracks are already playing, neither branch runs and nothing changes.
		if (!GameObject.Find("s_bg").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("s_bg").GetComponent<AudioSource>().Play();
			GameObject.Find("s_bg2").GetComponent<AudioSource>().Stop();
		} 
		else if(!GameObject.Find("s_bg2").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("s_bg2").GetComponent<AudioSource>().Play();
			GameObject.Find("s_bg").GetComponent<AudioSource>().Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

}
