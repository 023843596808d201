using UnityEngine.SceneManagement;

/// <summary>
/// Moves the game from one scene to another.
/// </summary>
public class LevelManager
{
	private static readonly LevelManager instance = new LevelManager();

	public static LevelManager Instance { get { return instance; } }

	public void LoadNextScene(SceneName scene)
	{
		SceneManager.LoadScene(scene.ToString());
	}
}
