using UnityEngine;

/// <summary>
/// Drag and drop for Scene8's medicine: dropped on Medicine2_Collider, it is given.
/// </summary>
public class Drag5 : Drag
{
	protected override void drop ()
	{
		Scene8 scene = FindObjectOfType<Scene8>();
		scene.dragdestroy (gameObject);
		scene.Scalebuttoneffectdestroy (gameObject);
		scene.medicine_drag ();
	}
}
