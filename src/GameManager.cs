using UnityEngine;

/// <summary>
/// The one object kept across levels: the organ SceneTwo drives to, the gift SceneFive draws and
/// whether the rate-us call was made.
/// </summary>
public class GameManager : MonoBehaviour
{
	static GameManager instance;

	// 1 to 4: brain, heart, lungs or stomach, set in the Inspector.
	public int selection;
	public int i;
	public bool b_isRateCall;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject ("GameManager").AddComponent<GameManager> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}
}
