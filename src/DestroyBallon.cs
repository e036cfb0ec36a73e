/*
 * Pops the balloon under a left click and removes balloons that have risen above the screen. On
 * each press, a zero-length 2D raycast from the click's world point finds the collider under the
 * cursor, and only the instance whose own GameObject was hit reacts. A "balloon"-tagged one bursts
 * the shared particle effect, spawns a gift that shows its third child's sprite and flies to
 * "score", raises SceneFive's ScoreCounter and plays the pop sound. An "empty" one only bursts and
 * pops. A repeating one-second check destroys balloons past y = 5.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class DestroyBallon : MonoBehaviour
{
	private void Start()
	{
		// The first check runs after one second and then every second, so a balloon can sit up to
		// a second above the limit before it is removed.
		base.InvokeRepeating("checkBalloonPosition", 1f, 1f);
	}
	private void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			// A zero direction makes the ray a point test at the cursor, and Camera.main must
			// exist for the conversion.
			UnityEngine.RaycastHit2D raycastHit2D = UnityEngine.Physics2D.Raycast(UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition), UnityEngine.Vector2.zero);
			// Every balloon runs this same raycast, so matching against its own GameObject keeps
			// the other balloons from reacting to the click.
			if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject == base.gameObject)
			{
				Debug.Log(raycastHit2D.collider.name);
				if (base.gameObject.transform.tag == "balloon")
				{
					UnityEngine.MonoBehaviour.print("gift");
					UnityEngine.GameObject.Find("balloonParticle").transform.position = new UnityEngine.Vector2(base.gameObject.transform.position.x, base.gameObject.transform.position.y + 0.5f);
					UnityEngine.GameObject.Find("balloonParticle").GetComponent<UnityEngine.ParticleSystem>().Play();
					GameObject slide_object = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.GameObject.Find("gift_new"), new UnityEngine.Vector2(base.gameObject.transform.position.x, base.gameObject.transform.position.y + 0.5f), UnityEngine.Quaternion.identity);
					// Needs at least three children; the gift copies the sprite by name from the
					// child at index 2.
					slide_object.transform.GetComponent<tk2dSprite>().SetSprite(base.gameObject.transform.GetChild(2).GetComponent<tk2dSprite>().CurrentSprite.name);
					UnityEngine.MonoBehaviour.print(base.gameObject.transform.GetChild(2).GetComponent<tk2dSprite>().CurrentSprite.name);
					// Both tweens last 0.5 s, so the gift reaches the score position just as it
					// shrinks to nothing.
					slide_object.transform.DOMove(UnityEngine.GameObject.Find("score").transform.position, 0.50f);
					slide_object.transform.DOScale(Vector2.zero, 0.50f);
					// Destroy takes effect after this frame, so the score and sound steps below
					// still run.
					UnityEngine.Object.Destroy(base.gameObject);
					// Keeps the counter at 25 or below: 24 becomes 25, 25 stays 25, and a value
					// already above 25 is reset to 25.
					if (UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter < 25)
					{
						UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter++;
					}
					if (UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter > 25)
					{
						UnityEngine.Object.FindObjectOfType<SceneFive>().ScoreCounter = 25;
					}
					UnityEngine.GameObject.Find("s_pop").GetComponent<UnityEngine.AudioSource>().Play();
				}
				if (raycastHit2D.collider.tag == "empty")
				{
					UnityEngine.MonoBehaviour.print("empty");
					UnityEngine.GameObject.Find("balloonParticle").transform.position = new UnityEngine.Vector2(base.gameObject.transform.position.x, base.gameObject.transform.position.y + 0.5f);
					UnityEngine.GameObject.Find("balloonParticle").GetComponent<UnityEngine.ParticleSystem>().Play();
					UnityEngine.Object.Destroy(base.gameObject);
					UnityEngine.GameObject.Find("s_pop").GetComponent<UnityEngine.AudioSource>().Play();
				}
			}
		}
	}
	private IEnumerator wait()
	{
		yield return new UnityEngine.WaitForSeconds(1f);
	}
	private void checkBalloonPosition()
	{
		// Balloons come up at y = -5, just below the bottom; one risen past the top is removed.
		if (base.transform.position.y > 5f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
