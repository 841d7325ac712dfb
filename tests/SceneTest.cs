using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets what is saved and the scripts' static fields, then loads scenes through the example's
/// builders and clicks as the player does.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		GameManager.GameStart = false;
		CarSelection.carNumber = 0;
		Scenes.Register();
	}

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Scenes.Run(1);
	}

	protected static void Click(string button)
	{
		Assert.True(Scenes.Click(button), button);
		Scenes.Run(1);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
