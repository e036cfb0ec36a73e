using UnityEngine;

/// <summary>
/// Drag and drop for SceneThree's tools. Pressed on the tool, the tool follows the pointer. Let go
/// over its drop target, an enabled BoxCollider on "Tool_Collider" (Hand_Collider for the syringe's
/// second drag), it hands the next step to the scene; let go anywhere else, it goes back.
/// </summary>
public class Drag : MonoBehaviour
{
	// SceneThree sets 1 for the syringe's second drag.
	public int i;
	bool dragging;
	Vector3 start;

	void Update ()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && GetComponent<BoxCollider>().bounds.Contains (point))
		{
			dragging = true;
			start = transform.position;
		}
		if (dragging && Input.GetMouseButton (0))
		{
			transform.position = new Vector2 (point.x, point.y);
		}
		if (dragging && Input.GetMouseButtonUp (0))
		{
			dragging = false;
			BoxCollider target = GameObject.Find (i == 1 ? "Hand_Collider" : name + "_Collider").GetComponent<BoxCollider>();
			if (target.enabled && target.bounds.Contains (point))
			{
				drop ();
			}
			else
			{
				transform.position = start;
			}
		}
	}

	// Thermameter -> thermameter_drag, Injection -> injection_drag, then injection_drag_again.
	protected virtual void drop ()
	{
		SceneThree scene = FindObjectOfType<SceneThree>();
		scene.dragdestroy (gameObject);
		scene.Scalebuttoneffectdestroy (gameObject);
		scene.SendMessage (name.ToLower () + (i == 1 ? "_drag_again" : "_drag"));
	}
}
