using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a level's play: Start begins it and starts the level's mission rules, LevelFailed ends it
/// and shows the reason on the failed panel.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static bool GameStart;
	public GameObject fpsplayer;
	public GameObject failedPanel;
	public Text failedText;

	void Start()
	{
		GameStart = true;
		((LeveltypeDesign)FindObjectOfType(typeof(LeveltypeDesign))).Gameplaystart();
	}

	public void LevelFailed(string msg)
	{
		GameStart = false;
		failedPanel.SetActive(true);
		failedText.text = msg;
	}
}
