/*
 * Checks the weapon shop: browsing the five weapons, their prices and spec bars, buying,
 * equipping, the store panel and the ways out. The constructor loads the main menu first, so its
 * first-start defaults are saved before the shop opens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	public ShopTests()
	{
		Load("MainMenu");
	}

	[Fact]
	public void NextAndPrevBrowseTheFiveWeapons_AndTheBarsEaseToTheirSpecs()
	{
		Load("Vehicleselect");
		// With the default weapon 1 equipped, the shop opens on it, with Prev off and no lock.
		Assert.Equal("Barrett M90", Get<Text>("Name").text);
		Assert.False(Get<Button>("Prev").interactable);
		Assert.False(Get<Image>("Lock").enabled);
		Click("Next");
		Assert.Equal("Blaser R93", Get<Text>("Name").text);
		Assert.Equal("Weapon2", Get<Image>("Weapon").overrideSprite.name);
		Assert.True(Get<Image>("Lock").enabled);
		// Weapon 2 is locked and costs 500, so it can be bought but not equipped.
		Assert.Equal("500", Get<Text>("Cost").text);
		Assert.True(Get<Button>("Buy").interactable);
		Assert.False(Get<Button>("Equip").interactable);
		Click("Next");
		Click("Next");
		Click("Next");
		Assert.Equal("Tango 51", Get<Text>("Name").text);
		Assert.False(Get<Button>("Next").interactable);
		Click("Prev");
		Assert.Equal("3000", Get<Text>("Cost").text);
		string[] bars = { "Speed", "Power", "Health", "Durability" };
		int[] specs = { -30, -35, -25, -45 };
		float before = Get<Image>("Speed").rectTransform.sizeDelta.x;
		Scenes.Run(1);
		// One frame eases the bar by Lerp with t = deltaTime; from 0 toward -30 that would give
		// -0.5.
		Assert.Equal(Mathf.Lerp(before, -30, Time.deltaTime), Get<Image>("Speed").rectTransform.sizeDelta.x);
		// 600 frames, ten seconds, bring every bar within 0.01 of its spec.
		Scenes.Run(600);
		for (int i = 0; i < bars.Length; i++)
		{
			Assert.Equal(specs[i], Get<Image>(bars[i]).rectTransform.sizeDelta.x, 0.01);
		}
	}

	[Fact]
	public void BuyTakesThePriceAndUnlocks_TooFewCoinsOpenTheStoreAlone()
	{
		PlayerPrefs.SetInt("Coin", 600);
		Load("Vehicleselect");
		Click("Next");
		// 600 coins pay the 500 price and leave 100, and car2 is saved as bought.
		Click("Buy");
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal("100", Get<Text>("Coins").text);
		Assert.False(Get<Image>("Lock").enabled);
		Assert.False(Shown("Buy"));
		Click("Next");
		// Weapon 3 costs more than 100, so only the store opens, and nothing is charged or
		// unlocked.
		Click("Buy");
		Assert.True(Shown("StorePanel"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.True(Get<Image>("Lock").enabled);
	}

	[Fact]
	public void EquipSavesAnUnlockedWeaponAndTheShopOpensOnIt_ALockedOneCannotBeEquipped()
	{
		PlayerPrefs.SetInt("car2", 1);
		Load("Vehicleselect");
		Click("Next");
		Click("Equip");
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("EQUIPPED", Get<Text>("EquipLabel").text);
		Click("Next");
		Assert.False(Get<Button>("Equip").interactable);
		// Calling Equip directly on the locked weapon still leaves car at 2.
		Get<CarSelection>("Shop").Equip();
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Load("Vehicleselect");
		Assert.Equal("Blaser R93", Get<Text>("Name").text);
	}

	[Fact]
	public void StoreOpensTheStorePanel()
	{
		Load("Vehicleselect");
		Click("Store");
		Assert.True(Shown("StorePanel"));
	}

	[Fact]
	public void DriveOpensTheLevelGrid_BackAndEscapeTheMainMenu()
	{
		Load("Vehicleselect");
		Click("Drive");
		Assert.Equal("LevelSelection", Scene);
		foreach (string button in new[] { "Back", "Escape" })
		{
			Load("Vehicleselect");
			Click(button);
			Assert.Equal("MainMenu", Scene);
		}
	}
}
