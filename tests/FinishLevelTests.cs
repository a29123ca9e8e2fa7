/*
 * Plays levels to their volcano and checks what finishing saves and where it leads: the three
 * medals kept in PlayerPrefs under the level's name, the unlocked levels and worlds, the music and
 * the next scene. The dragon either flies to the volcano or, through Reach, has the volcano
 * brought to it.
 */
using UnityEngine;
using Xunit;
using static World1Level1;

public class FinishLevelTests : GameTest
{
	/// <summary>
	/// Moves the volcano onto the dragon and runs a frame, so a level ends without flying there.
	/// </summary>
	static void Reach(VolcanoScript volcano, PlayerScript dragon)
	{
		volcano.transform.position = dragon.transform.position;
		Host.Frame();
	}

	[Fact]
	public void TheDragonCollectsTheStarAndTheVolcanoSavesTheMedalsAndEndsTheLevel()
	{
		PlayerScript dragon = Level();
		Ground(30, -0.9f, 80);
		StarScript star = Star(5, -0.3f);
		Volcano(11, 0);
		FadeScript fade = GameObject.Find("Fade").GetComponent<FadeScript>();
		Host.Run(0.5f);
		// Two short presses of left carry the dragon over the star at (5, -0.3): it is still shown
		// after the first and gone after the second. The volcano at x 11 ends the level 0.15
		// seconds later.
		Press("left", 0.2f);
		Host.Run(0.3f);
		Assert.True(star.GetComponent<Renderer>().enabled);
		Press("left", 0.1f);
		Host.Run(0.4f);
		Assert.False(star.GetComponent<Renderer>().enabled);
		Assert.False(GameRulesScript.levelHasEnded);
		Host.Run(0.15f);
		Assert.True(GameRulesScript.levelHasEnded);
		Assert.Equal("true", PlayerPrefs.GetString("World1Level1 Collected all the stars"));
		Assert.Equal("true", PlayerPrefs.GetString("World1Level1 Done in time"));
		Assert.Equal("false", PlayerPrefs.GetString("World1Level1 Have I hurt myself"));
		Assert.Equal(2, GameRulesScript.levelsUnlocked);
		Assert.Equal(2, GameRulesScript.world1LevelsUnlocked);
		Assert.True(GameRulesScript.levelFinished);
		Assert.True(GameRulesScript.levelHasEnded);
		Assert.Equal("End level music", GameObject.Find("Music").GetComponent<AudioSource>().clip.name);
		Assert.True(fade.fadeOut);
		// Half a second after the fade out begins, ChooseLevel is loaded.
		Host.Run(0.5f);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void TimeCountsDownTurnsRedAtZeroAndThenGivesNoClockMedal()
	{
		// The timer starts at 0, 0, 1, 2, and the fourth digit shows Number 2.
		PlayerScript dragon = Level(time1: 0, time3: 1, time4: 2);
		VolcanoScript volcano = Volcano(30, 0);
		TimeScript time = GameObject.Find("Colon").GetComponent<TimeScript>();
		Host.Run(0.5f);
		Assert.Equal("Number 2", GameObject.Find("Time4").GetComponent<SpriteRenderer>().sprite.name);
		// Holding right for 3/60 of a second both starts the flight and runs the clock, leaving
		// the last two digits at 0 and 9.
		Press("right", 3 / 60f);
		Assert.Equal(0, time.time3Number);
		Assert.Equal(9, time.time4Number);
		Assert.Equal(1, GameObject.Find("Time1").GetComponent<SpriteRenderer>().color.g);
		// At zero the first digit and the colon turn red with green 0.4, and the colon's sound
		// plays. Finishing still saves the star medal but writes no Done in time key.
		Host.Run(0.5f);
		Assert.Equal(0, time.time4Number);
		Assert.Equal(0.4f, GameObject.Find("Time1").GetComponent<SpriteRenderer>().color.g);
		Assert.Equal(0.4f, time.GetComponent<SpriteRenderer>().color.g);
		Assert.True(time.GetComponent<AudioSource>().isPlaying);
		Reach(volcano, dragon);
		Assert.Equal("true", PlayerPrefs.GetString("World1Level1 Collected all the stars"));
		Assert.False(PlayerPrefs.HasKey("World1Level1 Done in time"));
	}

	[Fact]
	public void TheHeartMedalIsNotSavedWhenHurt()
	{
		PlayerScript dragon = Level();
		Icicle(0, 0);
		VolcanoScript volcano = Volcano(30, 0);
		Host.Frame();
		Assert.Equal(2, dragon.health);
		Reach(volcano, dragon);
		Assert.Equal("true", PlayerPrefs.GetString("World1Level1 Done in time"));
		Assert.False(PlayerPrefs.HasKey("World1Level1 Have I hurt myself"));
	}

	[Fact]
	public void ALevel10UnlocksTheNextWorld()
	{
		GameRulesScript.selectedLevelName = "World1Level10";
		GameRulesScript.selectedLevelNumber = 10;
		GameRulesScript.levelsUnlocked = GameRulesScript.world1LevelsUnlocked = 10;
		PlayerScript dragon = Level("World1Level10");
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		// Finishing World1Level10 with all ten levels unlocked unlocks world 2, keeps
		// levelsUnlocked at 10 and leaves the world music playing.
		Reach(Volcano(30, 0), dragon);
		Assert.Equal(2, GameRulesScript.worldsUnlocked);
		Assert.Equal(10, GameRulesScript.levelsUnlocked);
		Assert.True(GameRulesScript.levelFinished);
		Assert.Equal("World 1 music", music.clip.name);
	}

	[Fact]
	public void TheLastLevelGoesToTheOutroOnceAndThenToTheLevelSelection()
	{
		// The instructions are marked as shown, and the world, level and name all point at
		// World3Level5, the last level.
		PlayerPrefs.SetInt("HaveInstructionsBeenShown", 1);
		GameRulesScript.selectedWorldNumber = 3;
		GameRulesScript.selectedLevelNumber = 5;
		GameRulesScript.selectedLevelName = "World3Level5";
		PlayerScript dragon = Level("World3Level5");
		Reach(Volcano(30, 0), dragon);
		// The first finish leads to Outro. With outroShown set and levelHasEnded cleared by hand,
		// since both are static, the second finish leads to ChooseLevel.
		Host.Run(0.5f);
		Assert.Equal("Outro", Application.loadedLevelName);
		GameRulesScript.outroShown = true;
		GameRulesScript.levelHasEnded = false;
		dragon = Level("World3Level5");
		Reach(Volcano(30, 0), dragon);
		Host.Run(0.5f);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}
}
