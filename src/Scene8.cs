/*
 * Runs one medicine-feeding step. After a short delay it makes Medicine2 draggable and pulsing,
 * and starts a hint marker moving on a loop. When medicine_drag is called, the medicine tweens
 * into place and shrinks. A coroutine then swaps the mouth sprite and slides the next button into
 * view. next_btn loads the following scene and then requests an interstitial.
 */
using UnityEngine;
using System.Collections;

public class Scene8 : MonoBehaviour 
{

	// Use this for initialization
	IEnumerator Start ()
	{
		// The delay lets every object exist before GameObject.Find runs.
		yield return new WaitForSeconds (0.2f);
		drag(GameObject.Find("Medicine2"));
		Scalebuttoneffect(GameObject.Find("Medicine2"));
        GameObject.Find("Medicine_Indication").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        iTween.MoveTo(GameObject.Find("Medicine_Indication"), iTween.Hash(
                "x", -0.6027223f,
                "y", 1.013527f,
                "looptype", iTween.LoopType.loop));
	}

	
	#region Medicine
	public void Scalebuttoneffect(GameObject Givenobject)  
	{
		Givenobject.AddComponent <ScaleBtnEffect> ();
		
	}
	public void Scalebuttoneffectdestroy(GameObject Givenobject)  
	{ 
		Destroy (Givenobject.GetComponent <ScaleBtnEffect> ());
		
		// Stopping first clears any pulse tweens, so the ScaleTo that follows is the only tween
		// left and restores full size.
		iTween.Stop (Givenobject);
		
		iTween.ScaleTo (Givenobject, iTween.Hash (
			"x", 1.0f,
			"y", 1.0f));    

	}
	public void drag(GameObject Givenobject)                  
	{
		Givenobject.AddComponent <Drag5> ();
    }
	public void dragdestroy(GameObject Givenobject)                 
	{
		Destroy (Givenobject.GetComponent <Drag5> ());
    }
	public void medicine_drag()
	{
        GameObject.Find("Position_Sound").GetComponent<AudioSource>().Play();
		iTween.MoveTo (GameObject.Find ("Medicine2"), iTween.Hash (
			"x", -0.088f,
            "y", 0.748f));
		
		
		iTween.ScaleTo (GameObject.Find ("Medicine2"), iTween.Hash (
			"x", 0.2f,
			"y", 0.2f));
		// The 0.5 s wait lets the 0.2 scale-down show before the mouth changes, and the next
		// button moves 0.3 s later.
		StartCoroutine (medicine_wait());	
	}
	IEnumerator medicine_wait()
	{
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Mouth").GetComponent<tk2dSprite>().SetSprite("mouth-1");
        GameObject.Find("Mouth").GetComponent<tk2dSprite>().SortingOrder = 7;

        yield return new WaitForSeconds(0.3f);       
        iTween.MoveTo(GameObject.Find("Next_Button"), iTween.Hash(
            "x", 2.68f,
            "y", 3.22f));

	}
    IEnumerator next_btn()
    {
        GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        
        // Loads the next build index, so scene order in the build settings matters.
        Application.LoadLevel(Application.loadedLevel + 1); 
		DMAD.Instance.ShowInterstitial("ads");
		
    }
	#endregion
		
    // Update is called once per frame
    void Update () 
	{
		
	}
}
