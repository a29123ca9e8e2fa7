/*
 * Builds the level selection from its pieces and checks how it loads and saves progress, browses
 * levels and worlds by keys, clicks and swipes, shows locks and medals and starts a level.
 * Progress goes in through PlayerPrefs, where SaveMedals and SaveUnlocks write the keys the game
 * reads, or straight into GameRulesScript's static fields. Results are read back from the same
 * places and from the pieces' sprites. Swipe and this class's Click take world units and turn them
 * into pixels at 72 a unit from the centre of the 1280 by 720 screen.
 */
using UnityEngine;
using Xunit;
using static World1Level1;

public class LevelSelectionTests : GameTest
{
	// The level selection's panel with the fade, the camera and the golden medals, as "ChooseLevel" holds them.
	static ChooseLevelScript Panel()
	{
		// The three golden medals start hidden, so a test sees each one as the panel turns it on.
		MainCamera();
		Fade();
		foreach (string medal in new[] { "Golden heart", "Golden star", "Golden clock" })
			Make(medal, 0, 0).AddComponent<SpriteRenderer>().enabled = false;
		GameObject panel = Make("Level panel", 0, 0);
		panel.AddComponent<SpriteRenderer>();
		// The panel's own sound is the medal sound; changing level has a separate sound.
		Sound(panel, "Medal");
		ChooseLevelScript choose = panel.AddComponent<ChooseLevelScript>();
		choose.changeLevelSound = Sound(Make("Change level sound", 0, 0), "Change level");
		choose.movePanelSpeed = 60;
		return choose;
	}

	// An arrow, a number or a medal text with the script that its name asks for.
	static SpriteRenderer Piece(string name)
	{
		GameObject piece = Make(name, 0, 0);
		SpriteRenderer renderer = piece.AddComponent<SpriteRenderer>();
		if (name.StartsWith("Arrow"))
			piece.AddComponent<ChangeColorScript>();
		else if (name.StartsWith("Level number") || name == "World number")
		{
			NumberScript number = piece.AddComponent<NumberScript>();
			number.numbers = Sprites("Number", 10);
			number.lockSprite = new Sprite("Lock");
		}
		else
			piece.AddComponent<LockLevel10Script>().numbers = Sprites("Number", 10);
		return renderer;
	}

	static void SaveMedals(int world, int level, bool heart, bool star, bool clock)
	{
		string key = "World" + world + "Level" + level;
		PlayerPrefs.SetString(key + " Have I hurt myself", heart ? "false" : "true");
		PlayerPrefs.SetString(key + " Collected all the stars", star ? "true" : "false");
		PlayerPrefs.SetString(key + " Done in time", clock ? "true" : "false");
	}

	static void SaveUnlocks(int world1, int world2, int world3, int lastLevels)
	{
		PlayerPrefs.SetInt("world1LevelsUnlocked", world1);
		PlayerPrefs.SetInt("world2LevelsUnlocked", world2);
		PlayerPrefs.SetInt("world3LevelsUnlocked", world3);
		// The count of unlocked worlds follows from the highest world that has levels: (10, 4, 0,
		// 1) gives 2.
		PlayerPrefs.SetInt("worldsUnlocked", world3 > 0 ? 3 : world2 > 0 ? 2 : 1);
		PlayerPrefs.SetInt("lastLevelsUnlocked", lastLevels);
	}

	/// <summary>
	/// Loads a new ChooseLevel with the medal count set and the result zeroed, so one frame of the
	/// Medals piece alone computes it.
	/// </summary>
	static int LastLevelsUnlockedWith(int medals)
	{
		Host.LoadLevel("ChooseLevel");
		GameRulesScript.howManyMedals = medals;
		GameRulesScript.lastLevelsUnlocked = 0;
		Piece("Medals");
		Host.Frame();
		return GameRulesScript.lastLevelsUnlocked;
	}

	static (bool, bool, bool) Medals()
	{
		return (Shown("Golden heart"), Shown("Golden star"), Shown("Golden clock"));
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
	}

	static (int, int) Selected()
	{
		return (GameRulesScript.selectedWorldNumber, GameRulesScript.selectedLevelNumber);
	}

	static void Browse(string key)
	{
		Press(key);
		Host.Run(1);
	}

	// Presses the mouse at one point of the world, drags it to another and releases it there.
	static void Swipe(float fromX, float fromY, float toX, float toY)
	{
		// The pixel is 640 plus 72 times the units across and 360 plus 72 times the units up, so
		// (6, 0) is pixel (1072, 360). The button goes down on the first frame, moves on the
		// second and comes up on the third.
		Input.mousePosition = new Vector3(640 + fromX * 72, 360 + fromY * 72, 0);
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.mousePosition = new Vector3(640 + toX * 72, 360 + toY * 72, 0);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Host.Frame();
	}

	/// <summary>
	/// Calls with two numbers inside this class reach this Click rather than GameTest's pixel one,
	/// because C# prefers an applicable method declared in the more derived class.
	/// </summary>
	static void Click(float x, float y)
	{
		Swipe(x, y, x, y);
	}

	[Fact]
	public void SavedSettingsAndProgressAreLoadedWithDefaultsWhereNoneAreSaved()
	{
		// Progress and sound settings are saved but no music settings, and world 2 is selected
		// before loading.
		SaveUnlocks(10, 4, 0, 1);
		PlayerPrefs.SetFloat("soundsVolume", 30);
		PlayerPrefs.SetString("soundsOn", "false");
		PlayerPrefs.SetString("Outro shown", "true");
		PlayerPrefs.SetString("CameraBobbing", "true");
		GameRulesScript.selectedWorldNumber = 2;
		Make("Player prefs", 0, 0).AddComponent<LoadPlayerprefsScript>();
		Host.Frame();
		// The missing music settings are written as 50 and "true", and the selected world goes
		// back to 1. worldsUnlocked comes out as 2 from the 4 levels of world 2.
		Assert.Equal((50f, "true"), (PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetString("musicOn")));
		Assert.Equal((30f, false, 50f, true), (GameRulesScript.soundsVolume, GameRulesScript.soundsOn, GameRulesScript.musicVolume, GameRulesScript.musicOn));
		Assert.Equal((1, 10, 4, 0, 2, 1), (GameRulesScript.selectedWorldNumber, GameRulesScript.world1LevelsUnlocked, GameRulesScript.world2LevelsUnlocked, GameRulesScript.world3LevelsUnlocked, GameRulesScript.worldsUnlocked, GameRulesScript.lastLevelsUnlocked));
		Assert.True(GameRulesScript.outroShown);
		Assert.True(GameRulesScript.cameraBobbing);
	}

	[Fact]
	public void RightKeyBrowsesToTheNextLevelGreyedAndLockedWhenLocked()
	{
		ChooseLevelScript panel = Panel();
		SpriteRenderer number = Piece("Level number");
		SpriteRenderer left = Piece("Arrow left");
		// The first level shows Number 1 and no left arrow.
		Host.Run(0.5f);
		Assert.Equal(("Number 1", false), (number.sprite.name, left.enabled));
		Press("right");
		Assert.True(panel.changeLevelSound.isPlaying);
		// After a second the panel is back at the origin. Level 2 is locked, so the panel turns
		// grey at 0.8, the number shows the lock, and the left arrow appears.
		Host.Run(1);
		Assert.Equal((1, 2), Selected());
		Assert.Equal(Vector3.zero, panel.transform.position);
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), panel.GetComponent<SpriteRenderer>().color);
		Assert.Equal(("Lock", true), (number.sprite.name, left.enabled));
	}

	[Fact]
	public void MedalsAreCountedAndThoseOfTheShownLevelShown()
	{
		// Two medals for World1Level1, three for each of the three level 10s and three for
		// World3Level5 make 14, shown as Number 1 and Number 4. The selected World1Level1 shows
		// its heart and star but not its clock.
		SaveMedals(1, 1, true, true, false);
		for (int world = 1; world <= 3; world++)
			SaveMedals(world, 10, true, true, true);
		SaveMedals(3, 5, true, true, true);
		Panel();
		SpriteRenderer tens = Piece("Medals number 1");
		SpriteRenderer ones = Piece("Medals number 2");
		Host.Frame();
		Assert.Equal(14, GameRulesScript.howManyMedals);
		Assert.Equal(("Number 1", "Number 4"), (tens.sprite.name, ones.sprite.name));
		Assert.Equal((true, true, false), Medals());
	}

	[Fact]
	public void ReturnStartsTheShownLevelAfterTheIntroTheFirstTime()
	{
		// Registers the scene's builder, so each LoadLevel of ChooseLevel builds a fresh panel.
		Host.scenes["ChooseLevel"] = () => Panel();
		for (int time = 1; time <= 2; time++)
		{
			Host.LoadLevel("ChooseLevel");
			Host.Run(0.5f);
			Press("return");
			Host.Run(0.5f);
			// The same steps lead to Intro the first time and straight to World1Level1 the second,
			// so the first start is remembered across the loads.
			Assert.Equal(time == 1 ? "Intro" : "World1Level1", Application.loadedLevelName);
		}
	}

	[Fact]
	public void UnlockAllKeysOnWindowsUnlockEveryLevelAndMedal()
	{
		MainCamera();
		GameObject dragon = Make("Menu dragon", 0, 0);
		dragon.AddComponent<SpriteRenderer>();
		dragon.AddComponent<MenuDragonScript>().mySprites = Sprites("Menu dragon", 4);
		// On the default platform the held keys unlock nothing. On WindowsPlayer the same held
		// keys unlock all levels and worlds, all three last levels and all 40 medals, and save
		// them.
		foreach (string key in new[] { "i", "r", "o" })
			Input.SetKey(key, true);
		Host.Frame();
		Assert.Equal(0, GameRulesScript.lastLevelsUnlocked);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Host.Frame();
		Assert.Equal((10, 10, 5, 3, 3, 40), (GameRulesScript.world1LevelsUnlocked, GameRulesScript.world2LevelsUnlocked, GameRulesScript.world3LevelsUnlocked, GameRulesScript.worldsUnlocked, GameRulesScript.lastLevelsUnlocked, GameRulesScript.howManyMedals));
		Assert.Equal((5, 3), (PlayerPrefs.GetInt("world3LevelsUnlocked"), PlayerPrefs.GetInt("lastLevelsUnlocked")));
		Assert.Equal("false", PlayerPrefs.GetString("World3Level5 Have I hurt myself"));
	}

	[Fact]
	public void LevelSelectionLoadsProgressInTheFirstSecondsAndLaterSavesIt()
	{
		SaveUnlocks(10, 0, 0, 0);
		// worldsUnlocked is saved as 2 while world 2 has no levels saved, and the music is saved
		// at 20 and off.
		PlayerPrefs.SetInt("worldsUnlocked", 2);
		PlayerPrefs.SetFloat("musicVolume", 20);
		PlayerPrefs.SetString("musicOn", "false");
		Host.scenes["ChooseLevel"] = () => Panel();
		Host.LoadLevel("ChooseLevel");
		Host.Frame();
		// World 2 opens with its first level, levelsUnlocked follows the selected world 1, and the
		// sounds fall back to 100 and on.
		Assert.Equal((10, 1, 10), (GameRulesScript.world1LevelsUnlocked, GameRulesScript.world2LevelsUnlocked, GameRulesScript.levelsUnlocked));
		Assert.Equal((20f, false, 100f, true), (GameRulesScript.musicVolume, GameRulesScript.musicOn, GameRulesScript.soundsVolume, GameRulesScript.soundsOn));
		// After four seconds the panel saves rather than loads: the changed rules reach
		// PlayerPrefs, and musicOn is not read back as false.
		Host.Run(4);
		GameRulesScript.world2LevelsUnlocked = 3;
		GameRulesScript.musicOn = true;
		Host.LoadLevel("ChooseLevel");
		Host.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("world2LevelsUnlocked"));
		Assert.True(GameRulesScript.musicOn);
	}

	[Fact]
	public void BrowsingStopsAtTheFirstAndLastLevelsAndWorlds()
	{
		SaveUnlocks(10, 10, 5, 3);
		ChooseLevelScript panel = Panel();
		SpriteRenderer right = Piece("Arrow right");
		SpriteRenderer down = Piece("Arrow down");
		SpriteRenderer up = Piece("Arrow up");
		// At (1, 1), left and up change nothing and the up arrow is hidden.
		Host.Run(0.5f);
		Browse("left");
		Browse("up");
		Assert.Equal((1, 1), Selected());
		Assert.False(up.enabled);
		// Level 10 is set directly, and right can go no further.
		GameRulesScript.selectedLevelNumber = 10;
		Browse("right");
		Assert.Equal((1, 10), Selected());
		Assert.False(right.enabled);
		// Down, down, right and down end at world 3 level 5, the last unlocked level. Right and
		// down are hidden and up is shown.
		Browse("down");
		Browse("down");
		Browse("right");
		Browse("down");
		Assert.Equal((3, 5), Selected());
		Assert.Equal(Vector3.zero, panel.transform.position);
		Assert.Equal((false, false, true), (right.enabled, down.enabled, up.enabled));
	}

	[Fact]
	public void ClicksOnTheArrowsAndSwipesBrowse()
	{
		SaveUnlocks(10, 10, 0, 0);
		ChooseLevelScript panel = Panel();
		Host.Run(0.5f);
		// Click(6, 0) lands on the right arrow at pixel (1072, 360) and browses to level 2.
		Click(6, 0);
		Assert.True(panel.changeLevelSound.isPlaying);
		Host.Run(1);
		Assert.Equal((1, 2), Selected());
		// A 3-unit drag to the right goes back a level. A 3-unit drag up goes to the next world,
		// whose panel is blue (0.4, 0.7, 1).
		Swipe(0, 0, 3, 0);
		Host.Run(1);
		Assert.Equal((1, 1), Selected());
		Swipe(0, 0, 0, 3);
		Host.Run(1);
		Assert.Equal((2, 1), Selected());
		Assert.Equal(new Color(0.4f, 0.7f, 1, 1), panel.GetComponent<SpriteRenderer>().color);
		// A click at (0, 4), pixel (640, 648), goes back to world 1 without starting a level.
		Click(0, 4);
		Host.Run(1);
		Assert.Equal((1, 1), Selected());
		Assert.False(GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut);
	}

	[Fact]
	public void LockedLevelsAndLastLevelsWithoutTheirMedalsDoNotStart()
	{
		// World 1 has only 9 levels saved, and two last levels are unlocked.
		SaveUnlocks(9, 10, 5, 2);
		Panel();
		FadeScript fade = GameObject.Find("Fade").GetComponent<FadeScript>();
		SpriteRenderer lockOfLevel10 = Piece("Lock in level 10");
		SpriteRenderer number10 = Piece("Level number 10");
		SpriteRenderer needed1 = Piece("Medals number 3");
		SpriteRenderer needed2 = Piece("Medals number 4");
		Host.Run(0.5f);
		// x, return and space each try to start a level, and all three are refused: World3Level5
		// with two last levels unlocked, World1Level10 with only 9 levels unlocked, and
		// World1Level10 with no last level unlocked.
		GameRulesScript.selectedWorldNumber = 3;
		GameRulesScript.selectedLevelNumber = 5;
		GameRulesScript.levelsUnlocked = 5;
		Press("x");
		GameRulesScript.selectedWorldNumber = 1;
		GameRulesScript.selectedLevelNumber = 10;
		GameRulesScript.levelsUnlocked = 9;
		GameRulesScript.lastLevelsUnlocked = 1;
		Press("return");
		GameRulesScript.levelsUnlocked = 10;
		GameRulesScript.lastLevelsUnlocked = 0;
		Press("space");
		Assert.False(fade.fadeOut);
		// A locked level 10 shows its lock in place of the number, and the medals still needed,
		// 15, in two digits.
		Assert.Equal((true, false), (lockOfLevel10.enabled, number10.enabled));
		Assert.Equal(("Number 1", "Number 5"), (needed1.sprite.name, needed2.sprite.name));
		// With one last level unlocked, a click at the panel's centre starts World1Level10 and
		// hides the lock and the needed count.
		GameRulesScript.lastLevelsUnlocked = 1;
		Click(0, 0);
		Assert.Equal((true, "World1Level10"), (fade.fadeOut, fade.loadLevelName));
		Assert.Equal((false, true, false), (lockOfLevel10.enabled, number10.enabled, needed2.enabled));
	}

	[Fact]
	public void MedalsUnlockTheLastLevelsAt15And30And37()
	{
		GameRulesScript.world1LevelsUnlocked = 10;
		GameRulesScript.world2LevelsUnlocked = 10;
		GameRulesScript.world3LevelsUnlocked = 5;
		// Each count goes through a fresh load. 14 medals unlock no last level, 15 and 29 unlock
		// one, 30 and 36 two, and 37 three. With world 3 at 4 levels, 40 medals unlock only two.
		Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, System.Array.ConvertAll(new[] { 14, 15, 29, 30, 36, 37 }, LastLevelsUnlockedWith));
		GameRulesScript.world3LevelsUnlocked = 4;
		Assert.Equal(2, LastLevelsUnlockedWith(40));
	}

	[Fact]
	public void MedalsOfAFinishedLevelAppearOneByOneWithASound()
	{
		SaveMedals(1, 1, true, true, true);
		// Clearing the shown flags makes the panel show World1Level1's saved medals as new.
		GameRulesScript.heartMedalGetShown = GameRulesScript.starMedalGetShown = GameRulesScript.clockMedalGetShown = false;
		AudioSource sound = Panel().GetComponent<AudioSource>();
		// Nothing shows for the first second. The heart then appears at about 1.1 seconds, the
		// star 1.2 seconds later and the clock 1.2 seconds after that, each with the medal sound.
		Host.Run(1);
		Assert.Equal((false, false, false), Medals());
		Host.Run(0.1f);
		Assert.Equal((true, false, false), Medals());
		Assert.True(sound.isPlaying);
		Host.Run(1.2f);
		Assert.Equal((true, true, false), Medals());
		Assert.True(sound.isPlaying);
		Host.Run(1.2f);
		Assert.Equal((true, true, true), Medals());
		Assert.True(sound.isPlaying);
		// Once all the medals have appeared, playerHasStarted is set.
		Assert.True(GameRulesScript.playerHasStarted);
	}

	[Fact]
	public void AFinishedLevelFlashesTheRightArrowOrAfterALevel10TheDownArrow()
	{
		// No panel is built here, so the arrow acts on levelFinished by itself.
		GameRulesScript.levelFinished = true;
		SpriteRenderer right = Piece("Arrow right");
		// The right arrow is off at 0.4 seconds and on at 0.7. At 2.4 seconds it is still on, and
		// levelFinished has been cleared.
		Host.Run(0.4f);
		Assert.False(right.enabled);
		Host.Run(0.3f);
		Assert.True(right.enabled);
		Host.Run(1.7f);
		Assert.True(right.enabled);
		Assert.False(GameRulesScript.levelFinished);
		Host.LoadLevel("ChooseLevel");
		GameRulesScript.levelFinished = true;
		// After a level 10 the down arrow flashes in place of the right one.
		GameRulesScript.selectedLevelNumber = 10;
		right = Piece("Arrow right");
		SpriteRenderer down = Piece("Arrow down");
		Host.Run(0.4f);
		Assert.Equal((false, false), (right.enabled, down.enabled));
		Host.Run(0.3f);
		Assert.Equal((false, true), (right.enabled, down.enabled));
	}
}
