// Stand-in for the scene-loader asset's bl_SceneLoader: loads the scene at once, with no loading
// screen.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel(string scene)
	{
		SceneManager.LoadScene(scene);
	}
}
