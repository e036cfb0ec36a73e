// Stand-in for 2D Toolkit (tk2d), with no art: one blank sprite collection in which a name gets
// an id on its first use and an id with no name yet is named after its number.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : Component
{
	static readonly List<string> names = new List<string>();
	public Color color = new Color(1, 1, 1, 1);
	public int spriteId;
	public int SortingOrder;

	public void SetSprite(string name)
	{
		if (!names.Contains(name))
			names.Add(name);
		spriteId = names.IndexOf(name);
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			while (names.Count <= spriteId)
				names.Add(names.Count.ToString());
			return new tk2dSpriteDefinition { name = names[spriteId] };
		}
	}
}

public class tk2dTextMesh : Component
{
	public string text;
}

// While enabled, a pointer press on its object sends ActionDown to targetObject.
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionDown;

	void Update()
	{
		if (targetObject != null && Input.GetMouseButtonDown(0) && GetComponent<BoxCollider>().bounds.Contains(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
			targetObject.SendMessage(ActionDown);
	}
}

public class tk2dSpriteAnimator : Component
{
	// The clip that plays, none when stopped.
	public string playing;
	public void Play() { Play("default"); }
	public void Play(string clip) { playing = clip; }
	public void Stop() { playing = null; }
}
