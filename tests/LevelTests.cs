/*
 * Loads the two level scenes and checks where the characters face, the health bars, when an enemy
 * is hidden and the reasons a level fails, by setting hit points directly and running frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void StartShowsTheCharacters_TheyFaceThePlayer_AndTheBarsFollowHitPoints()
	{
		Load("Level1");
		Assert.True(GameManager.GameStart);
		Assert.Equal(new Vector3(-1, 0, 0), GameObject.Find("Enemy1").transform.forward);
		Assert.Equal(new Vector3(0, 0, -1), GameObject.Find("Enemy2").transform.forward);
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Teammate").transform.forward);
		// The teammate's hit points live on its hidden root, the civilian's on its own object.
		Get<CharacterDamage>("TeammateRoot").hitPoints = 40;
		Get<CharacterDamage>("Civilian").hitPoints = 70;
		Scenes.Run(1);
		Assert.Equal(40, Get<Slider>("TeammateHealth").value);
		Assert.Equal(70, Get<Slider>("CivilianHealth").value);
	}

	[Fact]
	public void AnEnemyAtOrBelowATenthOfAHitPointIsHidden()
	{
		Load("Level3");
		Get<CharacterDamage>("Enemy1Root").hitPoints = 0.1f;
		Get<CharacterDamage>("Enemy2Root").hitPoints = 0.2f;
		Scenes.Run(1);
		Assert.False(Shown("Enemy1"));
		Assert.True(Shown("Enemy2"));
	}

	[Fact]
	public void LosingTheTeammateOrACivilianFailsTheLevelOnce()
	{
		Load("Level1");
		// With both lost, the teammate's message shows and is still there after the second frame.
		Get<CharacterDamage>("TeammateRoot").hitPoints = 0;
		Get<CharacterDamage>("Civilian").hitPoints = 0;
		Scenes.Run(2);
		Assert.False(GameManager.GameStart);
		Assert.Equal("The one whom you are supposed to protect, got killed.", Get<Text>("FailedText").text);
		Load("Level1");
		// 0.1 hit points counts as lost for a civilian too.
		Get<CharacterDamage>("Civilian").hitPoints = 0.1f;
		Scenes.Run(1);
		Assert.Equal("A civilian lost his life. Next time protect them.", Get<Text>("FailedText").text);
	}
}
