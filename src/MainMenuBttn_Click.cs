/*
 * Runs the main menu. On a first run, when "_isLoginOnce" is not "True", it seeds default
 * PlayerPrefs, then applies the saved sound setting and shows the coin and magazine counts. Every
 * frame, Escape toggles warning_panel, and the free-spin label counts down from the RandomTask on
 * the same object while any of its hours, minutes or seconds is positive. play and Moregames do
 * nothing while the warning panel is open. The currency and reward methods update the saved "Coin"
 * and "ExtraMagzine" counts and refresh their labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class MainMenuBttn_Click : MonoBehaviour
{
    public const float DefaultVolumeLevel = 0.5f;
    public static int	TotalScore;
	public static int Rateuspop;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;
	public bl_SceneLoader loader;
	public GameObject warning_panel;
    public static string billingmessage = null;
	private int CurrencyAmount;
	
	public  Text cost;
	public Text MagzineClip;
	public Text NFT;
	private RandomTask _Timer;

	AudioListener[] myaudiolisteners;
    #region


    void Awake()
    {
 
    }

    void Start()
    {
		
		Time.timeScale = 1;
		string isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
		if(isLoginOnce!="True")
		{
			PlayerPrefs.SetString("_isLoginOnce","True");
			PlayerPrefs.SetString("AD","True");
			PlayerPrefs.SetInt("Controller",0);
			// The first weapon is seeded as owned and equipped, matching the "car1" and "car" keys
			// CarSelection reads.
			PlayerPrefs.SetInt("car1",1);
			PlayerPrefs.SetInt("car",1);
			PlayerPrefs.SetInt("avatar1",1);
			PlayerPrefs.SetInt("AVATAR",1);
			PlayerPrefs.SetInt("soundOnOff",0);
			
		}
		myaudiolisteners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
		// A "soundOnOff" of 0 means sound on: sprite 0 and full volume. 1 means muted.
		if(PlayerPrefs.GetInt("soundOnOff")==0)
		{
			soudnBttn.overrideSprite = soundBttnTexture [0];
			AudioListener.volume=1;
		}
		else
		{
			soudnBttn.overrideSprite = soundBttnTexture [1];
			AudioListener.volume = 0;
		}
		Debug.Log(PlayerPrefs.GetInt("soundOnOff"));
		cost.text = "Coins: " + PlayerPrefs.GetInt("Coin");
		MagzineClip.text = "Extra Magzine: " + PlayerPrefs.GetInt("ExtraMagzine");
		// RandomTask must be on the same GameObject, because Update reads these fields every
		// frame.
		_Timer = GetComponent<RandomTask>();
    }
#endregion
	void Update()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if(!warning_panel.activeSelf)
			{
				warning_panel.SetActive(true);
			}
			else
			{
				warning_panel.SetActive(false);
			}
		}

		if(_Timer.hours>0 || _Timer.minutes>0 || _Timer.seconds >0)
		{
			if(!NFT.transform.parent.gameObject.activeSelf)
			{
				NFT.transform.parent.gameObject.SetActive(true);
			}
			// There is no zero padding, so 1 hour, 5 minutes and 3 seconds shows as "1::5::3".
			NFT.text = "Free Spin In: "+_Timer.hours+"::"+_Timer.minutes+"::"+_Timer.seconds;
		}
		else
		{
			if(NFT.transform.parent.gameObject.activeSelf)
			{
				NFT.transform.parent.gameObject.SetActive(false);
			}
		}

	}

	public void resetGame()
	{
		PlayerPrefs.DeleteAll();
		// The countdown is cleared with the rest, so the free-spin label hides as on a first run.
		_Timer.hours = _Timer.minutes = _Timer.seconds = 0;
		// DeleteAll also removed "_isLoginOnce", so calling Start again reseeds the first-run
		// defaults and refreshes the sound state and labels.
		Start();

	}
	public void warning_cancel()
	{
		warning_panel.SetActive(false);
	}
	//Button Sound listener for toggling audio
	public void soundOnOff()
	{
		
		// Flips the saved flag and applies the matching sprite and listener volume at once.
		if(PlayerPrefs.GetInt ("soundOnOff")==0)
		{
			soudnBttn.overrideSprite=soundBttnTexture[1];
			PlayerPrefs.SetInt("soundOnOff",1);
			AudioListener.volume = 0;
			Debug.Log (PlayerPrefs.GetInt ("soundOnOff"));
		}
		else
		{
			soudnBttn.overrideSprite=soundBttnTexture[0];
			PlayerPrefs.SetInt("soundOnOff", 0);
			AudioListener.volume = 1;
			Debug.Log (PlayerPrefs.GetInt ("soundOnOff"));
		}
	}

    public void Quit_app()
    {
        Application.Quit();
    }

	public void play(string mode)
	{
		if(!warning_panel.activeSelf)
		{
			// LevelSelection compares this mode string with "Gangster" and "Zombie".
			PlayerPrefs.SetString("GameMode",mode);
			loader.LoadLevel("Vehicleselect");
		}
	}
    public void Active(GameObject go)
    {
        go.SetActive(true);
    }

    public void DActive(GameObject go)
    {
        go.SetActive(false);
    }

    //Button "MoreGames" listener to see more games from the developer
    public void Moregames()
    {
	if(!warning_panel.activeSelf)
		{
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
    }


    public void TestConsumeCurrency( int Amount, Action<bool> result)
    {
        CurrencyAmount = PlayerPrefs.GetInt("Coin");
        // With 100 coins, an Amount of 150 reports false and leaves the coins unchanged. An Amount
        // of 60 saves 40 and reports true.
        if (CurrencyAmount < Amount)
        {
            result(false);
        }
        else
        {
            //Then we consume some virtual currencies in this local wallet
            CurrencyAmount -= Amount;
            PlayerPrefs.SetInt("Coin", CurrencyAmount);
            // The callback runs before the labels below refresh, and the labels refresh on both
            // outcomes.
            result(true);
        }
        //refresh UI
        cost.text = "Coins: " + PlayerPrefs.GetInt("Coin");
        MagzineClip.text = "Extra Magzine: " + PlayerPrefs.GetInt("ExtraMagzine");
    }

    public void _OnReawrd_Magzine(int amount)
    { 
        // Adds to the saved count and shows the new total.
        PlayerPrefs.SetInt("ExtraMagzine", PlayerPrefs.GetInt("ExtraMagzine") + amount);
        Debug.Log("ExtraMagzine" + PlayerPrefs.GetInt("ExtraMagzine"));
        MagzineClip.text = "Extra Magzine: " + PlayerPrefs.GetInt("ExtraMagzine");
    }

    public void _OnReawrd_Coin(int amount)
    {
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + amount);
        Debug.Log("Coin" + PlayerPrefs.GetInt("Coin"));
        cost.text = "Coins: " + PlayerPrefs.GetInt("Coin");
    }

}
