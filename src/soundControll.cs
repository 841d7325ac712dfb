using UnityEngine;

/// <summary>
/// Applies the saved sound setting when the weapon shop or the level grid opens: soundOnOff 0
/// means sound on and 1 means muted, as in the main menu.
/// </summary>
public class soundControll : MonoBehaviour
{
	public void sound_()
	{
		if (PlayerPrefs.GetInt("soundOnOff") == 0)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
}
