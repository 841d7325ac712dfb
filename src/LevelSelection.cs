/*
 * Builds a level grid from btnContainer's children. Each child gets a 1-based label, unlocks when
 * its index is at most the completed count saved for the current GameMode, and shows as many star
 * children as its saved star count. The grid is split into pages of ten children, and the arrow
 * handlers move PageNumber between 0 and 1 and call showPage. A level press saves "CurrentLevel",
 * parsed from the selected object's name, and loads one of two gameplay scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour {
	public static int LevelCompleted;
	public Image btnContainer;

	private int PageNumber;
	private int player_name;
	private int completedCount;
	private int bttnCount;
	public bl_SceneLoader loader;
	public AudioSource click;
	public Button[] bttn;
	public GameObject RankPanel;
	private soundControll sound;
	// Use this for initialization
	void Start () {

		Time.timeScale = 1;
		sound = this.GetComponent<soundControll> ();
		sound.sound_ ();
		if (PlayerPrefs.GetString ("GameMode") == "Gangster") {
			// If the mode is neither Gangster nor Zombie, completedCount stays 0, so only level 1
			// opens.
			completedCount = PlayerPrefs.GetInt ("LevelCompleted");
		} else if (PlayerPrefs.GetString ("GameMode") == "Zombie") {
			completedCount = PlayerPrefs.GetInt ("LevelCompleted_Zom");
		}
		RankPanel.SetActive (false);
		Debug.Log (completedCount);

        // Each child's first child is its Text label, and its second child holds the star objects.
        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++) {
            btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = string.Empty + (i + 1);
            // Every level but the first is locked, then reopened below. With completedCount 3,
            // children 0 to 3 (levels 1 to 4) become interactable.
            if (i != 0) {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
            }
            // Children from index 10 on start hidden, so the screen opens on page 1.
            if (i >= 10) {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
            btnContainer.gameObject.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.gray;
            if (completedCount >= i) {
                btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
                btnContainer.gameObject.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.white;
                if (PlayerPrefs.GetString("GameMode") == "Gangster") {
                    // The star keys use the 0-based index, so level 1 reads "StarG_0". A saved
                    // count higher than the number of star children would run past the last child.
                    for (int j = 0; j < PlayerPrefs.GetInt("StarG_" + i); j++) {
                        btnContainer.gameObject.transform.GetChild(i).GetChild(1).GetChild(j).gameObject.SetActive(true);
                    }
                } else {
                    for (int j = 0; j < PlayerPrefs.GetInt("StarZ_" + i); j++) {
                        btnContainer.gameObject.transform.GetChild(i).GetChild(1).GetChild(j).gameObject.SetActive(true);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Page 1 shows children 0 to 9, and page 2 shows 10 onward. Any other value leaves every child
    /// hidden.
    /// </summary>
    void showPage(int page) {

        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++) {
            btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            if (page == 1 && i < 10) {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            } else if (page == 2 && i >= 10) {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
           

        

    }
	void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            loader.LoadLevel("Vehicleselect");
        }
    }

	public void left_bttn()
    {
        if (PageNumber > 0)
        {
            click.Play();
            PageNumber--;
            showPage(1);


            // On the first page, the button at index 0 is disabled and the one at index 1 enabled.
            // right_bttn reverses this.
            bttn[1].interactable = true;
            bttn[0].interactable = false;
        }
	}
	
  public void right_bttn()
    {
        // There are only two pages, so PageNumber stays at 0 or 1.
        if (PageNumber < 1)
        {
            click.Play();
            PageNumber++;
            showPage(2);


            bttn[1].interactable = false;
            bttn[0].interactable = true;
        }
	}

	public void bttnDown(BaseEventData eventData)
	{
        if (eventData.selectedObject == null)
        {
            return;
        }
		click.Play ();
		// The text before the first underscore must be an integer, so a name like "7_x" gives
		// level 7. Any other name makes int.Parse throw.
		int level = int.Parse (eventData.selectedObject.name.Split('_') [0]);
		PlayerPrefs.SetInt ("CurrentLevel", level);
		
		// && binds tighter than ||. Levels 1 to 5 and 11 to 15 load "Level1", and every other
		// number, including 6 to 10 and 16 or more, loads "Level3".
		if (level > 0 && level < 6 || level > 10 && level < 16)
		{
			loader.LoadLevel("Level1");
		}
		else
		{
			loader.LoadLevel("Level3");
		}

	}

    public void ShowRank(){
		RankPanel.SetActive (true);
		// Lights as many entries under the panel's second child as the saved "Rank" count.
		for (int i = 0; i < PlayerPrefs.GetInt ("Rank"); i++) {
			RankPanel.transform.GetChild (1).GetChild (i).GetChild (0).GetComponent<Image> ().color = Color.white;
		}
	}
	public void BackLS(){
		RankPanel.SetActive (false);
	}
	public void LevelSelection_Back()
	{
		click.Play ();
		StartCoroutine (back ());
	}
	
	IEnumerator back()
	{
		// The scene load waits 0.1 seconds after the click sound starts.
		yield return new WaitForSeconds(0.1f);
		Debug.Log ("Load Velect Selection Screen");
		loader.LoadLevel("Vehicleselect");

	}
}
