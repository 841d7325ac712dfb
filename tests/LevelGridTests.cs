/*
 * Checks the level grid against saved progress: which of the twenty level buttons open and with
 * what stars, for each game mode, the two pages of ten, choosing a level, the rank panel and
 * leaving for the weapon shop. Each test starts from emptied saved settings through SceneTest and
 * loads the grid scene itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelGridTests : SceneTest
{
	[Fact]
	public void GridOpensTheCompletedLevelsPlusOne_WithTheirSavedStars()
	{
		PlayerPrefs.SetString("GameMode", "Gangster");
		PlayerPrefs.SetInt("LevelCompleted", 2);
		PlayerPrefs.SetInt("StarG_1", 2);
		Load("LevelSelection");
		// LevelCompleted 2 opens levels 1 to 3, the completed ones plus one, with white numbers;
		// the rest stay off and gray.
		for (int level = 1; level <= 10; level++)
		{
			Assert.Equal(level <= 3, Get<Button>(level + "_Level").interactable);
			Assert.Equal(level <= 3 ? Color.white : Color.gray, GameObject.Find(level + "_Level").transform.GetChild(0).GetComponent<Text>().color);
		}
		// StarG_1 belongs to level 2, because the star keys count from zero.
		Assert.Equal(2, Stars(2));
		Assert.Equal(0, Stars(1));
		// Level 11 is on the second page, which stays hidden while the first page shows.
		Assert.False(Shown("11_Level"));
	}

	[Fact]
	public void ZombieReadsItsOwnProgress_AnyOtherModeOpensLevelOneAlone()
	{
		PlayerPrefs.SetString("GameMode", "Zombie");
		PlayerPrefs.SetInt("LevelCompleted", 5);
		// In Zombie mode the grid reads LevelCompleted_Zom and ignores LevelCompleted 5, so a
		// value of 1 opens levels 1 and 2; StarZ_0 gives level 1 three stars.
		PlayerPrefs.SetInt("LevelCompleted_Zom", 1);
		PlayerPrefs.SetInt("StarZ_0", 3);
		Load("LevelSelection");
		Assert.True(Get<Button>("2_Level").interactable);
		Assert.False(Get<Button>("3_Level").interactable);
		Assert.Equal(3, Stars(1));
		PlayerPrefs.SetString("GameMode", "");
		Load("LevelSelection");
		Assert.True(Get<Button>("1_Level").interactable);
		Assert.False(Get<Button>("2_Level").interactable);
	}

	[Fact]
	public void RightShowsPageTwo_LeftPageOne_ThePressedArrowTurnsOff()
	{
		Load("LevelSelection");
		Click("Right");
		Assert.True(Shown("11_Level"));
		Assert.False(Shown("1_Level"));
		Assert.False(Get<Button>("Right").interactable);
		Click("Left");
		Assert.True(Shown("10_Level"));
		Assert.False(Shown("20_Level"));
		Assert.False(Get<Button>("Left").interactable);
		Assert.True(Get<Button>("Right").interactable);
	}

	[Fact]
	public void ALevelSavesCurrentLevelAndOpensItsScene_NoSelectionDoesNothing()
	{
		PlayerPrefs.SetString("GameMode", "Gangster");
		PlayerPrefs.SetInt("LevelCompleted", 19);
		// LevelCompleted 19 opens all twenty levels; levels 11 and 16 need the second page first.
		foreach ((int level, string scene) in new[] { (5, "Level1"), (6, "Level3"), (11, "Level1"), (16, "Level3") })
		{
			Load("LevelSelection");
			if (level > 10)
			{
				Click("Right");
			}
			Click(level + "_Level");
			Assert.Equal(level, PlayerPrefs.GetInt("CurrentLevel"));
			Assert.Equal(scene, Scene);
		}
		Load("LevelSelection");
		// With no selectedObject, nothing is saved or loaded.
		Get<LevelSelection>("LevelSelection").bttnDown(new BaseEventData());
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void RankShowsTheEarnedRanksWhite_RankBackHidesIt()
	{
		PlayerPrefs.SetInt("Rank", 2);
		Load("LevelSelection");
		Assert.False(Shown("RankPanel"));
		Click("Rank");
		Assert.Equal(Color.white, Get<Image>("RankImage").color);
		Assert.Equal(Color.white, GameObject.Find("Rank2").transform.GetChild(0).GetComponent<Image>().color);
		Assert.Equal(Color.gray, GameObject.Find("Rank3").transform.GetChild(0).GetComponent<Image>().color);
		Click("RankBack");
		Assert.False(Shown("RankPanel"));
	}

	[Fact]
	public void BackAfterItsWaitAndEscapeOpenTheWeaponShop()
	{
		Load("LevelSelection");
		Click("Back");
		Assert.Equal("LevelSelection", Scene);
		// Back does not switch at once; within ten more frames the shop opens.
		Scenes.Run(10);
		Assert.Equal("Vehicleselect", Scene);
		Load("LevelSelection");
		Click("Escape");
		Assert.Equal("Vehicleselect", Scene);
	}

	/// <summary>
	/// Counts the active stars under a level button's second child.
	/// </summary>
	static int Stars(int level)
	{
		Transform stars = GameObject.Find(level + "_Level").transform.GetChild(1);
		int shown = 0;
		for (int i = 0; i < stars.childCount; i++)
		{
			shown += stars.GetChild(i).gameObject.activeSelf ? 1 : 0;
		}
		return shown;
	}
}
