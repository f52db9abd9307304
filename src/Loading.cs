using UnityEngine;

/// <summary>
/// The loading scene's script: it loads the scene that GlobeData.nextScene names, 0 the menu, 1 the
/// match and 2 the batting challenge.
/// </summary>
public class Loading : MonoBehaviour
{
	private static string[] scenes = { "menu", "main", "challenge" };

	void Start()
	{
		Application.LoadLevel(scenes[GlobeData.nextScene]);
	}
}
