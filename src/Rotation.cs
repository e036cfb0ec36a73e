using UnityEngine;

/// <summary>
/// Turns its object about z while enabled.
/// </summary>
public class Rotation : MonoBehaviour
{
	public float speed = 90f;

	void Update ()
	{
		transform.eulerAngles = new Vector3 (0, 0, (transform.eulerAngles.z + speed * Time.deltaTime) % 360f);
	}
}
