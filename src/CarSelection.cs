/*
 * Runs a five-weapon shop screen. carNumber (1 to 5) is the current selection, and PlayerPrefs
 * holds the coins ("Coin"), the ownership flags ("car1" to "car5") and the equipped index ("car").
 * Start reads the coins and ownership, defaults "car" to 1, then calls Equip and checkLockIcon.
 * The Prev/Next, Buy and Equip handlers change carNumber or PlayerPrefs and then call
 * checkLockIcon, which redraws the image, name, lock, price and equip button. Every frame,
 * changeStat eases four stat bars toward the specsSize row for the selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelection : MonoBehaviour
{
	public bl_SceneLoader loader;
	public GameObject _Camera;
	public float smooth;
	public static string player_car = null;

	/// <summary>
	/// Static, so every instance shares it. Start overwrites it from the saved "car" value each
	/// time the scene starts.
	/// </summary>
	public static int carNumber;
	public Text TotalCoin;
	public Text insufficient;
	public Image[] lockIcon;
	public Button buy;
	public GameObject[] CostText;
	public GameObject[] BuyText;

	private Vector3 newPosition;
	private Button prevButton;
	private Button nextButton;
	private Button carButton3;
	private int totalCoins;

	
	public Sprite[] bow;

	public Image Bow_Image;
	
	/// <summary>
	/// Index 0 is padding so that slots 1 to 5 line up with carNumber. loadGameData overwrites
	/// those slots from the "car1" to "car5" keys.
	/// </summary>
	private int[] iconOnOff = new int[] { 0, 1, 1, 1, 1, 1 };
	public GameObject storePanel;
	public Image[] specs;
	/// <summary>
	/// Prices by carNumber, for example weapon 4 costs 3000 coins.
	/// </summary>
	private int[] price = new int[] { 0, 0, 500, 1000, 3000, 6000 };
	/// <summary>
	/// One row per weapon, indexed by carNumber - 1, and one column per bar in specs, holding the
	/// target sizeDelta.x values. For example, carNumber 3 reads row 2: {-40, -50, -30, -30}.
	/// </summary>
	public int[,] specsSize = new int[,] {{ -70, -50, -30, -60 }, { -55, -45, -40, -55 }, { -40, -50, -30, -30 }, { -30, -35, -25, -45 }, { -20, -25, -30, -23 } };
	private int Bow_Avatar;

	public Text switchbutton;
	private int remainingCoin;

	public Button equibttn;

	public Text WName;

	/// <summary>
	/// Indexed by carNumber - 1, unlike price and iconOnOff, which are indexed by carNumber
	/// directly.
	/// </summary>
	private string[] weaponName = new string[] { "Barrett M90", "Blaser R93", "KNT - 308", "Steyr Scout", "Tango 51" };
	private soundControll sound;
	void Awake()
	{
	}

	void Start()
	{
		Time.timeScale = 1;
		Bow_Avatar = 1;
		sound = this.GetComponent<soundControll>();
		sound.sound_();
		totalCoins = PlayerPrefs.GetInt("Coin");
		// PlayerPrefs returns 0 for missing keys, so any weapon never bought reads as locked and
		// replaces the initializer's 1.
		loadGameData();
		TotalCoin.text = totalCoins + string.Empty;
		prevButton = GameObject.Find("Prev").GetComponent<Button>();
		nextButton = GameObject.Find("Next").GetComponent<Button>();

		// A missing "car" reads 0, which would make the carNumber - 1 lookups in changeStat and
		// checkLockIcon index -1. It is forced to 1 before carNumber is read.
		if (PlayerPrefs.GetInt("car") == 0)
		{
			PlayerPrefs.SetInt("car", 1);
		}

		carNumber = PlayerPrefs.GetInt("car");

		Equip();
		checkLockIcon();

		if (PlayerPrefs.GetInt("soundOnOff") == 0)
		{
			if (AudioListener.pause == true)
			{
				AudioListener.pause = false;

			}
		}
	}

	void Update()
	{

		changeStat();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			loader.LoadLevel("MainMenu");
		}


	}

	void loadGameData()
	{
		iconOnOff[1] = PlayerPrefs.GetInt("car1");
		iconOnOff[2] = PlayerPrefs.GetInt("car2");
		iconOnOff[3] = PlayerPrefs.GetInt("car3");
		iconOnOff[4] = PlayerPrefs.GetInt("car4");
		iconOnOff[5] = PlayerPrefs.GetInt("car5");
	}


	void changeStat()
	{

		// Using deltaTime as the Lerp factor moves each bar a fraction of its remaining gap every
		// frame. At a width of -70, a target of -40 and a delta of 0.016, the new width is -70 +
		// 30 * 0.016 = -69.52, so the bars ease in rather than snap.
		float speed = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 0], 1f * Time.deltaTime);
		float power = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 1], 1f * Time.deltaTime);
		float health = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 2], 1f * Time.deltaTime);
		float durability = Mathf.Lerp(specs[3].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 3], 1f * Time.deltaTime);
		// Only the width changes; each bar keeps its current height.
		specs[0].rectTransform.sizeDelta = new Vector2(speed, specs[0].rectTransform.sizeDelta.y);
		specs[1].rectTransform.sizeDelta = new Vector2(power, specs[1].rectTransform.sizeDelta.y);
		specs[2].rectTransform.sizeDelta = new Vector2(health, specs[2].rectTransform.sizeDelta.y);
		specs[3].rectTransform.sizeDelta = new Vector2(durability, specs[3].rectTransform.sizeDelta.y);
	}

	public void left_bttn()
	{
		// The lower bound keeps carNumber at 1 or more, the smallest index the arrays accept.
		if (carNumber > 1)
		{
			Debug.Log(carNumber);
			carNumber--;
			checkLockIcon();
		}
	}

	// Button "Right" listener for nex vehicle
	public void right_bttn()
	{
		if (carNumber < 5)
		{
			carNumber++;
			Debug.Log(carNumber);
			checkLockIcon();
		}
	}

	// Button "Drive" listener to the level selection scene
	public void Drive_bttn()
	{
		loader.LoadLevel("LevelSelection");

	}

	// Button "Select For leveler" listener for selecting vehicle
	public void Equip()
	{
		// "car" is saved only when the selection is owned. For a locked selection nothing is
		// written, and checkLockIcon still refreshes the buttons.
		if (carNumber == 1 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 1);
		}
		if (carNumber == 2 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 2);
		}
		if (carNumber == 3 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 3);
		}
		if (carNumber == 4 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 4);
		}
		if (carNumber == 5 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 5);
		}
		checkLockIcon();
	}

	public void Buy_bttn()
	{
		// With 2000 coins at weapon 4 (price 3000), this fails and the store panel opens instead.
		if (totalCoins >= price[carNumber])
		{
			// The coins are deducted and saved first. The matching ownership key below is then
			// set, but the purchase does not equip the weapon.
			remainingCoin = totalCoins - price[carNumber];
			PlayerPrefs.SetInt("Coin", remainingCoin);

			if (carNumber == 1)
			{
				PlayerPrefs.SetInt("car1", 1);
			}
			if (carNumber == 2)
			{
				PlayerPrefs.SetInt("car2", 1);
			}
			if (carNumber == 3)
			{
				PlayerPrefs.SetInt("car3", 1);
			}
			if (carNumber == 4)
			{
				PlayerPrefs.SetInt("car4", 1);
			}
			if (carNumber == 5)
			{
				PlayerPrefs.SetInt("car5", 1);
			}

			// checkLockIcon reloads ownership from PlayerPrefs, so the key just written shows as
			// owned right away.
			checkLockIcon();

			TotalCoin.text = remainingCoin + string.Empty;
		}
		else
		{
			storePanel.SetActive(true);
		}
		// Resynced from PlayerPrefs on both branches. After a failed purchase the value is
		// unchanged.
		totalCoins = PlayerPrefs.GetInt("Coin");
	}

	public void Select_bttn()
	{
		Debug.Log("Select_bttn");
	}

	public void Back_bttn()
    {
        loader.LoadLevel("MainMenu");
    }

	public void checkLockIcon()
	{
		if (carNumber == 1)
		{
			// Prev is disabled at the first weapon and Next at the last.
			prevButton.interactable = false;
			nextButton.interactable = true;
		}
		if (carNumber >= 2 && carNumber <= 4)
		{
			prevButton.interactable = true;
			nextButton.interactable = true;
		}
		if (carNumber == 5)
		{
			prevButton.interactable = true;
			nextButton.interactable = false;
		}

		// The sprite and the name are 0-based, so weapon 1 uses bow[0] and "Barrett M90".
		Bow_Image.overrideSprite = bow[carNumber - 1];
		WName.text = weaponName[carNumber - 1];
		// Closing the store panel on every refresh means navigating or buying hides it. A failed
		// Buy reopens it without calling this.
		storePanel.SetActive(false);
		loadGameData();
		if (iconOnOff[carNumber] == 1)
		{
			lockIcon[0].enabled = false;
			buy.interactable = false;
			// The parent objects of the Buy and Cost texts are hidden, so any siblings under those
			// parents disappear with them.
			BuyText[0].transform.parent.transform.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive(false);
			// The label reads EQUIPPED only when the saved "car" matches the selection shown.
			if (PlayerPrefs.GetInt("car") == carNumber)
			{
				equibttn.interactable = false;
				equibttn.GetComponentInChildren<Text>().text = "EQUIPPED";
			}
			else
			{
				equibttn.interactable = true;
				equibttn.GetComponentInChildren<Text>().text = "EQUIP";
			}
		}
		else
		{
			CostText[0].transform.parent.transform.gameObject.SetActive(true);
			CostText[0].GetComponent<Text>().text = price[carNumber] + string.Empty;
			lockIcon[0].enabled = true;
			buy.interactable = true;
			BuyText[0].transform.parent.transform.gameObject.SetActive(true);
			// A locked weapon can't be equipped until Buy_bttn sets its ownership key.
			equibttn.interactable = false;
			equibttn.GetComponentInChildren<Text>().text = "EQUIP";
		}
	}

    public void storeBttn() {
        storePanel.SetActive(true);
    }
}
