// The host's part of the engine for the example and the tests: builds each scene's objects in
// code, as the editor's scene files would, with the inspector fields set and each button wired to
// its handler, and routes a player's clicks and key presses as the event system does.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builders for the scene names and the click and frame helpers that the example and SceneTest
/// call. Each object a builder makes joins the object list that LoadScene has just emptied, so it
/// belongs to the new scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Register overwrites any builder already kept under a name, so each test's constructor can
	/// call it again. Level1 and Level3 share one builder and differ only in the scene name.
	/// </summary>
	public static void Register()
	{
		SceneManager.Register("MainMenu", MainMenu);
		SceneManager.Register("Vehicleselect", Shop);
		SceneManager.Register("LevelSelection", LevelGrid);
		SceneManager.Register("Level1", Level);
		SceneManager.Register("Level3", Level);
	}

	/// <summary>
	/// Each frame advances the game time by Time.deltaTime, 1/60 s in the stub at a time scale of
	/// 1, so Run(60) is one second of play and Run(600) ten.
	/// </summary>
	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.RunFrame();
		}
	}

	/// <summary>
	/// Presses Escape for the next frame, or clicks the named button when it is active in the
	/// hierarchy and interactable; false when there is no such button to click.
	/// </summary>
	public static bool Click(string name)
	{
		if (name == "Escape")
		{
			// The key counts as pressed only during the next RunFrame, which clears it at its end,
			// so only that frame's Update sees the Escape.
			Input.Press(KeyCode.Escape);
			return true;
		}
		// GameObject.Find skips objects that are not active in the hierarchy, so a button under a
		// hidden panel, such as Gangster before Play shows Modes, gives false here.
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null || !button.interactable)
		{
			return false;
		}
		// The listeners run outside any frame, so a scene load that a handler asks for through
		// SceneManager.LoadScene happens at once instead of at the end of a frame.
		button.onClick.Invoke();
		return true;
	}

	static void MainMenu()
	{
		GameObject menu = Make("MainMenu");
		MainMenuBttn_Click main = menu.AddComponent<MainMenuBttn_Click>();
		menu.AddComponent<RandomTask>();
		main.loader = Make<bl_SceneLoader>("Loader");
		// The Sound button carries the Image whose sprite the menu swaps; index 0 of the pair is
		// SoundOn and 1 is SoundOff, matching soundOnOff 0 for on and 1 for muted.
		main.soudnBttn = MakeButton("Sound", main.soundOnOff).gameObject.AddComponent<Image>();
		main.soundBttnTexture = new[] { Art("SoundOn"), Art("SoundOff") };
		main.cost = Make<Text>("Coins");
		main.MagzineClip = Make<Text>("Magazines");
		// The spin text sits under FreeSpin, so hiding FreeSpin also hides the text from
		// GameObject.Find.
		main.NFT = Make<Text>("FreeSpinText", Make("FreeSpin"));
		// Modes starts hidden, so its Gangster, Zombie and Close buttons can be clicked only after
		// Play shows it.
		GameObject modes = Make("Modes", null, false);
		MakeButton("Play", () => main.Active(modes));
		MakeButton("Gangster", () => main.play("Gangster"), modes);
		MakeButton("Zombie", () => main.play("Zombie"), modes);
		MakeButton("Close", () => main.DActive(modes), modes);
		MakeButton("MoreGames", main.Moregames);
		MakeButton("Reset", main.resetGame);
		// The warning panel starts hidden, with Yes and No under it.
		main.warning_panel = Make("Warning", null, false);
		MakeButton("Exit", () => main.Active(main.warning_panel));
		MakeButton("Yes", main.Quit_app, main.warning_panel);
		MakeButton("No", main.warning_cancel, main.warning_panel);
	}

	static void Shop()
	{
		GameObject shop = Make("Shop");
		CarSelection car = shop.AddComponent<CarSelection>();
		shop.AddComponent<soundControll>();
		car.loader = Make<bl_SceneLoader>("Loader");
		car.TotalCoin = Make<Text>("Coins");
		car.lockIcon = new[] { Make<Image>("Lock") };
		car.buy = MakeButton("Buy", car.Buy_bttn);
		// The label is a child of Buy, so hiding Buy hides the BUY label with it.
		Text buyLabel = Make<Text>("BuyLabel", car.buy.gameObject);
		buyLabel.text = "BUY";
		car.BuyText = new[] { buyLabel.gameObject };
		car.CostText = new[] { Make<Text>("Cost", Make("Price")).gameObject };
		car.Bow_Image = Make<Image>("Weapon");
		// Five sprites, Weapon1 to Weapon5, one for each weapon; index 0 is the first weapon.
		car.bow = Enumerable.Range(1, 5).Select(i => Art("Weapon" + i)).ToArray();
		car.WName = Make<Text>("Name");
		// The bars come in this order, which ShopTests follows when it checks each bar's width.
		car.specs = new[] { "Speed", "Power", "Health", "Durability" }.Select(spec => Make<Image>(spec)).ToArray();
		car.equibttn = MakeButton("Equip", car.Equip);
		Make<Text>("EquipLabel", car.equibttn.gameObject);
		car.storePanel = Make("StorePanel", null, false);
		Make<Text>("StoreText", car.storePanel).text = "Store";
		MakeButton("Next", car.right_bttn);
		MakeButton("Prev", car.left_bttn);
		MakeButton("Drive", car.Drive_bttn);
		MakeButton("Back", car.Back_bttn);
		MakeButton("Select", car.Select_bttn);
		MakeButton("Store", car.storeBttn);
	}

	static void LevelGrid()
	{
		GameObject grid = Make("LevelSelection");
		LevelSelection levels = grid.AddComponent<LevelSelection>();
		grid.AddComponent<soundControll>();
		levels.loader = Make<bl_SceneLoader>("Loader");
		levels.click = Make<AudioSource>("Click");
		levels.btnContainer = Make<Image>("Grid");
		for (int i = 1; i <= 20; i++)
		{
			GameObject level = Make(i + "_Level", levels.btnContainer.gameObject);
			// level is declared inside the loop body, so each lambda keeps its own object and
			// passes it as selectedObject; a lambda capturing i would see 21 on every button.
			level.AddComponent<Button>().onClick.AddListener(() => levels.bttnDown(new BaseEventData { selectedObject = level }));
			// Number is child 0 and Stars is child 1 of each level button; LevelGridTests reads
			// them by these indexes.
			Make<Text>("Number", level);
			GameObject stars = Make("Stars", level);
			for (int j = 0; j < 3; j++)
			{
				// Each level holds three stars, all hidden when built.
				Make("Star", stars, false).AddComponent<Image>().overrideSprite = Art("Star");
			}
		}
		// bttn[0] is Left and bttn[1] is Right.
		levels.bttn = new[] { MakeButton("Left", levels.left_bttn), MakeButton("Right", levels.right_bttn) };
		MakeButton("Rank", levels.ShowRank);
		levels.RankPanel = Make("RankPanel");
		Make<Text>("RankTitle", levels.RankPanel).text = "Rank";
		GameObject ranks = Make("Ranks", levels.RankPanel);
		for (int i = 1; i <= 5; i++)
		{
			// Ranks 1 to 5 each hold one gray RankImage.
			Make<Image>("RankImage", Make("Rank" + i, ranks)).color = Color.gray;
		}
		MakeButton("RankBack", levels.BackLS, levels.RankPanel);
		MakeButton("Back", levels.LevelSelection_Back);
	}

	// Level1 and Level3: the player at the origin, two enemies and a teammate under hidden parents
	// that hold their hit points, and a civilian.
	static void Level()
	{
		GameObject player = Make("Player");
		GameManager manager = Make<GameManager>("GameManager");
		manager.fpsplayer = player;
		manager.failedPanel = Make("Failed", null, false);
		manager.failedText = Make<Text>("FailedText", manager.failedPanel);
		LeveltypeDesign design = Make<LeveltypeDesign>("LevelDesign");
		// Each enemy is the child of a hidden root that holds its CharacterDamage; while the root
		// is inactive, GameObject.Find does not find the child.
		design.Object = new[] { Character("Enemy1", new Vector3(10, 0, 0)), Character("Enemy2", new Vector3(0, 0, 10)) };
		design.teammate = Character("Teammate", new Vector3(-5, 0, 0));
		Make("TeammateBody", design.teammate);
		Make<Slider>("TeammateHealth", design.teammate);
		// Unlike the others, the civilian keeps its CharacterDamage on an active object of its
		// own, with the bar and its slider below it.
		CharacterDamage civilian = Make<CharacterDamage>("Civilian");
		design.Civilians = new[] { civilian };
		Make("CivilianBody", civilian.gameObject);
		GameObject bar = Make("CivilianBar", civilian.gameObject);
		Make("CivilianBarBack", bar);
		Make<Slider>("CivilianHealth", bar);
	}

	/// <summary>
	/// Returns the child, not the root, placed at position; the root stays at the origin. For
	/// Enemy1 at (10,0,0), LevelTests expects a forward of (-1,0,0), toward the player at the
	/// origin.
	/// </summary>
	static GameObject Character(string name, Vector3 position)
	{
		GameObject parent = Make(name + "Root", null, false);
		parent.AddComponent<CharacterDamage>();
		GameObject character = Make(name, parent);
		character.transform.position = position;
		return character;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to the scene being built. A child made
	/// inactive here is hidden whatever the state of its parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject created = new GameObject(name);
		if (parent != null)
		{
			created.transform.SetParent(parent.transform);
		}
		created.SetActive(active);
		return created;
	}

	/// <summary>
	/// Always makes an active object, at the root unless a parent is given.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Click invokes this listener only while the button is active in the hierarchy and
	/// interactable.
	/// </summary>
	static Button MakeButton(string name, UnityAction onClick, GameObject parent = null)
	{
		Button button = Make<Button>(name, parent);
		button.onClick.AddListener(onClick);
		return button;
	}

	// Art is a blank placeholder with a name.
	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}
}
