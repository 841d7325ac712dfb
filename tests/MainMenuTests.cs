/*
 * Drives the main menu through its buttons and Escape and checks what it saves and shows:
 * first-start defaults, the wallet labels, muting carried into other scenes, reset, the exit
 * warning, the choice of mode, the store link and the free spin countdown. Values are read back
 * through PlayerPrefs, which SceneTest empties before each test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void FirstStartSavesTheDefaultsAndShowsTheWallet_LaterStartsKeepWhatIsSaved()
	{
		PlayerPrefs.SetInt("Coin", 250);
		PlayerPrefs.SetInt("ExtraMagzine", 3);
		Load("MainMenu");
		// A first start saves 1 under each of these keys and keeps the coins and magazines set
		// before it.
		foreach (string key in new[] { "car1", "car", "avatar1", "AVATAR" })
		{
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}
		Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
		Assert.Equal("Coins: 250", Get<Text>("Coins").text);
		Assert.Equal("Extra Magzine: 3", Get<Text>("Magazines").text);
		PlayerPrefs.SetInt("car", 3);
		// _isLoginOnce is now saved, so a second start keeps car at 3.
		Load("MainMenu");
		Assert.Equal(3, PlayerPrefs.GetInt("car"));
	}

	[Fact]
	public void SoundSwitchesOffAndOn_AndTheShopAndTheGridApplyTheSavedSetting()
	{
		Load("MainMenu");
		Click("Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
		Assert.Equal(0, AudioListener.volume);
		// Each scene applies the saved mute on loading, even with the volume forced back to 1.
		foreach (string scene in new[] { "Vehicleselect", "LevelSelection", "MainMenu" })
		{
			AudioListener.volume = 1;
			Load(scene);
			Assert.Equal(0, AudioListener.volume);
		}
		Assert.Equal("SoundOff", Get<Image>("Sound").overrideSprite.name);
		Click("Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
		Assert.Equal("SoundOn", Get<Image>("Sound").overrideSprite.name);
		Assert.Equal(1, AudioListener.volume);
		AudioListener.volume = 0;
		Load("Vehicleselect");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ResetClearsWhatIsSavedAndPutsTheDefaultsBack()
	{
		Load("MainMenu");
		Get<MainMenuBttn_Click>("MainMenu")._OnReawrd_Coin(500);
		PlayerPrefs.SetInt("car", 4);
		// Reset has to clear the coins, the car and the spin countdown set here.
		Get<RandomTask>("MainMenu").ResetTimer(2);
		Scenes.Run(1);
		Click("Reset");
		Assert.False(Shown("FreeSpin"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal("Coins: 0", Get<Text>("Coins").text);
	}

	[Fact]
	public void ExitWarningOpensAndCloses_BlocksModesAndMoreGames_AndYesQuits()
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		Load("MainMenu");
		Click("Escape");
		Assert.True(Shown("Warning"));
		Click("Escape");
		Assert.False(Shown("Warning"));
		// While the warning is up, Play, MoreGames and Gangster can still be clicked but change
		// nothing: no link is printed, no mode is saved and the scene stays.
		Click("Exit");
		Click("Play");
		Assert.Empty(Printed(() => Click("MoreGames")));
		Click("Gangster");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal("", PlayerPrefs.GetString("GameMode"));
		Click("No");
		Assert.False(Shown("Warning"));
		Click("Exit");
		// The quitting event is static, so the handler is removed again right after Yes.
		Application.quitting += onQuit;
		Click("Yes");
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void AModeIsSavedAndOpensTheWeaponShop()
	{
		Load("MainMenu");
		Click("Play");
		Click("Zombie");
		Assert.Equal("Zombie", PlayerPrefs.GetString("GameMode"));
		Assert.Equal("Vehicleselect", Scene);
	}

	[Fact]
	public void WalletTakesCoinsOnlyWhenTheyAreCovered_RewardsAdd_LabelsFollow()
	{
		bool? paid = null;
		Load("MainMenu");
		MainMenuBttn_Click menu = Get<MainMenuBttn_Click>("MainMenu");
		menu._OnReawrd_Coin(100);
		Assert.Equal("Coins: 100", Get<Text>("Coins").text);
		// 150 is more than the 100 held, so the payment is refused and nothing is taken; 100 is
		// exactly covered and leaves 0.
		menu.TestConsumeCurrency(150, result => paid = result);
		Assert.False(paid);
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		menu.TestConsumeCurrency(100, result => paid = result);
		Assert.True(paid);
		Assert.Equal("Coins: 0", Get<Text>("Coins").text);
		menu._OnReawrd_Magzine(2);
		Assert.Equal("Extra Magzine: 2", Get<Text>("Magazines").text);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Load("MainMenu");
		Assert.Contains("play.google.com/store/apps/developer?id=Example%20Studio", Printed(() => Click("MoreGames")));
	}

	[Fact]
	public void FreeSpinCountsDownAfterResetTimer_AcrossScenes_AndHidesWhenOver()
	{
		Load("MainMenu");
		Assert.False(Shown("FreeSpin"));
		Get<RandomTask>("MainMenu").ResetTimer(2);
		Scenes.Run(2);
		// Two frames after ResetTimer(2), the text starts with 1::59::.
		Assert.StartsWith("Free Spin In: 1::59::", Get<Text>("FreeSpinText").text);
		Click("Play");
		Click("Gangster");
		// A trip to the shop and back keeps the countdown running.
		Click("Back");
		Scenes.Run(1);
		Assert.StartsWith("Free Spin In: 1::59::", Get<Text>("FreeSpinText").text);
		// ResetTimer(0) ends the countdown, and FreeSpin hides within two frames.
		Get<RandomTask>("MainMenu").ResetTimer(0);
		Scenes.Run(2);
		Assert.False(Shown("FreeSpin"));
	}

	/// <summary>
	/// Swaps Console.Out for the call, so the stub's OpenURL output is caught, and returns what was
	/// written.
	/// </summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		action();
		Console.SetOut(console);
		return printed.ToString();
	}
}
