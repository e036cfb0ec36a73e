using UnityEngine;

/// <summary>
/// The addresses the main menu's More and Privacy buttons open, set in the Inspector.
/// </summary>
public class Links_Fun : MonoBehaviour
{
	public string more = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public string privacy = "https://www.example.com/privacy-policy";
}
