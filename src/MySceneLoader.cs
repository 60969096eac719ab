/*
 * Loads a scene by name through SceneManager.
 */
using UnityEngine.SceneManagement;

public class MySceneLoader
{
	public static void LoadLevel(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}
}
