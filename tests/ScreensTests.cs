/*
 * Tests the menu and story screens by building each scene by hand and then driving it with
 * simulated frames, clicks, keys and touches. Each test names its scene with Host.LoadLevel, or
 * registers a builder in Host.scenes so that a later scene change can rebuild the scene. The test
 * then asserts on shared static state in GameRulesScript, PlayerPrefs and the Application record
 * of loaded levels, evaluated scripts, opened links and quit requests. Most clicks are given in
 * pixels, so the pixel-to-world rule in the Click comment is needed to read them.
 */
using UnityEngine;
using Xunit;
using static World1Level1;

public class ScreensTests : GameTest
{
	/// <summary>
	/// Adds the renderer before the script, so the script's object already has a SpriteRenderer
	/// when the script is attached.
	/// </summary>
	static T Add<T>(string name, float x, float y) where T : Component
	{
		GameObject made = Make(name, x, y);
		made.AddComponent<SpriteRenderer>();
		return made.AddComponent<T>();
	}

	/// <summary>
	/// GameObject.Find returns the first object with that name, so each name these tests look up is
	/// made only once per scene.
	/// </summary>
	static SpriteRenderer Renderer(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>();
	}

	// The mouse button held for a frame at the pixel, then released for a frame. The camera at the
	// origin shows 72 pixels a world unit: world (x, y) is pixel (640 + 72 x, 360 + 72 y).
	static void Click(float x, float y)
	{
		GameTest.Click(x, y);
		Host.Frame();
	}

	/// <summary>
	/// Builds the Instructions scene. It is registered in Host.scenes so a level change can rebuild
	/// it, and it is also called directly after LoadLevel in the platform test.
	/// </summary>
	static void Instructions()
	{
		MainCamera();
		Fade();
		InstructionsScript instructions = Make("Instructions", 0, 0).AddComponent<InstructionsScript>();
		instructions.WEBinstructions = Make("WEB instructions", 0, 0).transform;
		instructions.ANDROIDinstructions = Make("ANDROID instructions", 0, 0).transform;
		Add<HowToPlayScript>("Fly button", 5, -3).flySprite = new Sprite("Tap to fly");
	}

	static void InfoScreen()
	{
		MainCamera();
		Fade();
		// The link is placed at world (0, -2), which is pixel (640, 216), the point the link tests
		// click.
		Make("Back to level selection", 0, 0).AddComponent<InfoScript>().webPageLink = Make("Web page link", 0, -2).transform;
	}

	[Fact]
	public void IntroWakesTheDragonAndAnyKeyInTheInstructionsStartsTheChosenLevel()
	{
		// The intro ends on the Instructions scene, so that builder is registered here, and
		// pressing a key there should load the level stored in selectedLevelName.
		GameRulesScript.platform = "WEB";
		GameRulesScript.selectedLevelName = "World1Level3";
		PlayerPrefs.SetInt("HaveInstructionsBeenShown", 1);
		Host.scenes["Instructions"] = Instructions;
		Host.LoadLevel("Intro");
		MainCamera();
		Fade();
		Make("Dragon", 0, 0).AddComponent<SpriteRenderer>();
		ZzzScript zzz = Add<ZzzScript>("Zzz", 1, -0.5f);
		zzz.zzz1 = new Sprite("Zzz 1");
		zzz.zzz2 = new Sprite("Zzz 2");
		zzz.zzz3 = new Sprite("Zzz 3");
		zzz.dragonEyesOpen = new Sprite("Eyes open");
		SmallDragonScript small = Add<SmallDragonScript>("Small dragon", -3, 2);
		small.anim1 = new Sprite("Wings up");
		small.anim2 = new Sprite("Wings down");
		// The time checks add up: Zzz 2 shows by 0.5 s, Zzz 3 by 0.8 s, the wings change by 1.05 s
		// while the small dragon is still at x -3, and by 6.95 s it has flown past x 20.
		Host.Run(0.5f);
		Assert.Equal("Zzz 2", Renderer("Zzz").sprite.name);
		Host.Run(0.3f);
		Assert.Equal("Zzz 3", Renderer("Zzz").sprite.name);
		Sprite wings = Renderer("Small dragon").sprite;
		Host.Run(0.25f);
		Assert.NotEqual(wings, Renderer("Small dragon").sprite);
		Assert.Equal(-3, small.transform.position.x);
		Host.Run(5.9f);
		Assert.False(Renderer("Zzz").enabled);
		Assert.Null(Renderer("Dragon").sprite);
		Assert.True(small.transform.position.x > 20);
		Host.Run(0.1f);
		// The dragon's eyes open between 6.95 and 7.05 s, and the Instructions scene is loaded by
		// 9.05 s.
		Assert.Equal("Eyes open", Renderer("Dragon").sprite.name);
		Host.Run(2);
		Assert.Equal("Instructions", Application.loadedLevelName);
		Host.Run(0.5f);
		// Any key press works here; "x" has no special meaning. By 10.05 s the chosen level has
		// loaded.
		Input.SetKey("x", true);
		Host.Run(0.5f);
		Assert.Equal("World1Level3", Application.loadedLevelName);
	}

	[Fact]
	public void OutroPlaysItsScenesMarksItShownAndFadesToTheInfoScreen()
	{
		Host.LoadLevel("Outro");
		MainCamera();
		Fade();
		SpriteRenderer smallDragon = Make("Small dragon", 3, -2).AddComponent<SpriteRenderer>();
		OutroDragon outro = Add<OutroDragon>("Dragon", 0, 0);
		outro.smallDragon = smallDragon;
		outro.smallDragonEyesClosed = new Sprite("Small dragon eyes closed");
		outro.dragonEyesClosed = new Sprite("Dragon eyes closed");
		// The elapsed times add up to 2, 6, 11, 12, 14, 16.6 and 17.1 seconds. outroShown is still
		// false at 14 s and becomes true, and is saved, by 16.6 s.
		Host.Run(2);
		Assert.Equal(-5.3f, outro.transform.position.x);
		Host.Run(4);
		Assert.True(outro.transform.position.y > 20);
		Host.Run(5);
		Assert.Equal(-0.47f, outro.transform.position.x, 1);
		Assert.Null(smallDragon.sprite);
		Host.Run(1);
		Assert.Equal("Small dragon eyes closed", smallDragon.sprite.name);
		Assert.Null(Renderer("Dragon").sprite);
		Host.Run(2);
		Assert.Equal("Dragon eyes closed", Renderer("Dragon").sprite.name);
		Assert.False(GameRulesScript.outroShown);
		Host.Run(2.6f);
		Assert.True(GameRulesScript.outroShown);
		Assert.Equal("true", PlayerPrefs.GetString("Outro shown"));
		Host.Run(0.5f);
		Assert.Equal("InfoScreen", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsSwitchAndSaveTheSettingsAndBackReturnsToTheLevelSelection()
	{
		Host.LoadLevel("Options");
		MainCamera();
		Fade();
		Add<MenuButtonScript>("Music button", -5, 2);
		Add<MenuButtonScript>("Sounds button", -5, -1);
		Add<MenuButtonScript>("Back button Options", 0, 0);
		Add<CameraBobbingButtonScript>("Camera bobbing button", 5, -3);
		Make("Music slider", 0, 2);
		Make("Sounds slider", 0, -1);
		Make("Music slide", 0.8f, 2).AddComponent<VolumeSliderScript>();
		GameObject soundsSlide = Make("Sounds slide", 0.8f, -1);
		Sound(soundsSlide, "Sample");
		soundsSlide.AddComponent<VolumeSliderScript>();
		Sound(Make("Reset progress button", 5, -4), "Reset");
		Host.Run(0.5f);
		// Pixel (784, 504) is world (2, 2), a point on the music track to the right of the slide
		// at x 0.8.
		Click(784, 504);
		Assert.Equal(68.75f, PlayerPrefs.GetFloat("musicVolume"), 2);
		// Pixel (568, 288) is world (-1, -1), a point on the sounds track. The new sounds volume
		// is both saved and copied into GameRulesScript.
		Click(568, 288);
		Assert.Equal(21.875f, PlayerPrefs.GetFloat("soundsVolume"), 2);
		Assert.Equal(21.875f, GameRulesScript.soundsVolume, 2);
		// Pixels (280, 504) and (280, 288) are world (-5, 2) and (-5, -1), the music and sounds
		// buttons. Each click turns its setting off and saves "false".
		Click(280, 504);
		Assert.False(GameRulesScript.musicOn);
		Assert.Equal("false", PlayerPrefs.GetString("musicOn"));
		Click(280, 288);
		Assert.False(GameRulesScript.soundsOn);
		Assert.Equal("false", PlayerPrefs.GetString("soundsOn"));
		// Pixel (1000, 144) is world (5, -3), the camera bobbing button.
		Click(1000, 144);
		Assert.True(GameRulesScript.cameraBobbing);
		Assert.Equal("true", PlayerPrefs.GetString("CameraBobbing"));
		// Pixel (1200, 700) is about world (7.78, 4.72), the top-right corner. It is far from the
		// back button's position at the origin, yet the click still returns to the level
		// selection.
		Click(1200, 700);
		Host.Run(0.5f);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MenuCornersOpenOptionsAndTheInfoScreenWhoseCornerAndLinkWork()
	{
		GameRulesScript.platform = "WEB";
		// The level selection is built by a builder here because the test loads it twice. Both
		// corner buttons sit at the origin; they are told apart by name, not by where they are
		// placed.
		Host.scenes["ChooseLevel"] = () =>
		{
			MainCamera();
			Fade();
			Add<MenuButtonScript>("Button for cogwheel", 0, 0);
			Add<MenuButtonScript>("Information button", 0, 0);
		};
		Host.scenes["InfoScreen"] = InfoScreen;
		Host.LoadLevel("ChooseLevel");
		Host.Run(0.5f);
		// Pixel (100, 700) is about world (-7.5, 4.72), the top-left corner, which opens Options.
		// Pixel (100, 20) is about world (-7.5, -4.72), the bottom-left corner, which opens the
		// info screen.
		Click(100, 700);
		Host.Run(0.5f);
		Assert.Equal("Options", Application.loadedLevelName);
		Host.LoadLevel("ChooseLevel");
		Host.Run(0.5f);
		Click(100, 20);
		Host.Run(0.5f);
		Assert.Equal("InfoScreen", Application.loadedLevelName);
		Host.Run(0.5f);
		Click(640, 216);
		// On WEB, clicking the link evaluates exactly one script call, which Assert.Single checks.
		Assert.Equal("window.open('http://www.studio.example','_blank')", Assert.Single(Application.evaluated));
		Click(1200, 700);
		Host.Run(0.5f);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MusicPlaysAtTheMusicVolumeThenTheEndTheFourthAndTheFinalMusic()
	{
		GameRulesScript.musicVolume = 80;
		MusicScript music = Music();
		AudioSource source = music.GetComponent<AudioSource>();
		Host.Frame();
		Assert.True(source.isPlaying && source.loop);
		// A musicVolume of 80 becomes an AudioSource volume of 0.8.
		Assert.Equal(0.8f, source.volume);
		// Both flags are set in the same frame. The end-level clip plays first, without looping,
		// and then gives way to Music 4.
		music.playMusic4 = true;
		music.playEndLevelMusic = true;
		Host.Frame();
		Assert.Equal("End level music", source.clip.name);
		Assert.False(source.loop);
		// The end clip is still playing at 3.9 s and has become a looping Music 4 by 4.1 s.
		Host.Run(3.9f);
		Assert.Equal("End level music", source.clip.name);
		Host.Run(0.2f);
		Assert.Equal("Music 4", source.clip.name);
		Assert.True(source.isPlaying && source.loop);
		// finalLevelHasStarted switches to the final music within one frame, even while Music 4 is
		// playing.
		music.finalLevelHasStarted = true;
		Host.Frame();
		Assert.Equal("Final level music", source.clip.name);
		Assert.True(source.isPlaying && source.loop);
	}

	[Fact]
	public void MusicIsMutedWhenTheOptionsMusicButtonSwitchesItOff()
	{
		Host.LoadLevel("Options");
		MainCamera();
		AudioSource source = Music().GetComponent<AudioSource>();
		Add<MenuButtonScript>("Music button", -5, 2);
		Host.Run(0.5f);
		Assert.False(source.mute);
		// Clicking the music button twice checks that the mute follows each toggle both ways.
		Click(280, 504);
		Assert.True(source.mute);
		Click(280, 504);
		Assert.False(source.mute);
	}

	[Theory]
	[InlineData("World1Level1", "End level music")]
	[InlineData("World1Level10", "World 1 music")]
	public void EndLevelClipPlaysWhenTheDragonReachesTheVolcanoOutsideBossLevels(string level, string clip)
	{
		GameRulesScript.platform = "WEB";
		GameRulesScript.selectedLevelName = level;
		Host.LoadLevel(level);
		MainCamera();
		Fade();
		AudioSource music = Music().GetComponent<AudioSource>();
		Timer(3, 0, 0, 0);
		Dragon(0, 0, Nest(0, 0, 3));
		// The dragon is held at "right" for 1.5 s and reaches the volcano 6 units away, which ends
		// the level.
		Volcano(6, 0);
		Host.Run(0.5f);
		Input.SetKey("right", true);
		Host.Run(1.5f);
		Assert.True(GameRulesScript.levelHasEnded);
		Assert.Equal(clip, music.clip.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void VolumeSlidersPlaceTheirKnobsAndTakeTheVolumeFromClicksOnTheirTracks()
	{
		PlayerPrefs.SetFloat("musicVolume", 25);
		MainCamera();
		Transform musicKnob = Make("Music slider", 0, 2).transform;
		Transform soundsKnob = Make("Sounds slider", 0, -1).transform;
		Make("Music slide", 0.8f, 2).AddComponent<VolumeSliderScript>();
		GameObject soundsSlide = Make("Sounds slide", 0.8f, -1);
		AudioSource sample = Sound(soundsSlide, "Sample");
		soundsSlide.AddComponent<VolumeSliderScript>();
		AudioSource reset = Sound(Make("Reset progress button", 5, -4), "Reset");
		Host.Frame();
		Assert.Equal(25, GameRulesScript.musicVolume);
		// A saved music volume of 25 places the music knob at x -0.8. The sounds knob sits at x 4.
		Assert.Equal(-0.8f, musicKnob.position.x, 3);
		Assert.Equal(4, soundsKnob.position.x, 3);
		// Pixel (944, 504) is about world (4.22, 2); the music volume stays at 25 after this
		// click.
		Click(944, 504);
		Assert.Equal(25, GameRulesScript.musicVolume);
		// Pixel (476, 504) is about world (-2.28, 2), near the low end of the track. Such a low
		// volume also turns the music off.
		Click(476, 504);
		Assert.Equal(-2.28f, musicKnob.position.x, 2);
		Assert.Equal(1.91f, PlayerPrefs.GetFloat("musicVolume"), 2);
		Assert.False(GameRulesScript.musicOn);
		// Pixel (1100, 288) is about world (6.39, -1), to the right of the sounds track. The
		// volume becomes 100, the knob stays at x 4, the reset and sample sources are set to their
		// own volumes, and the sample plays.
		Click(1100, 288);
		Assert.Equal(4, soundsKnob.position.x, 3);
		Assert.Equal(100, GameRulesScript.soundsVolume, 3);
		Assert.Equal(0.8f, reset.volume, 3);
		Assert.Equal(1.2f, sample.volume, 3);
		Assert.True(sample.isPlaying);
	}

	[Theory]
	[InlineData("WEB")]
	[InlineData("ANDROID")]
	public void InstructionsInfoLinkAndEscapeFollowThePlatform(string platform)
	{
		bool android = platform == "ANDROID";
		GameRulesScript.platform = platform;
		Host.LoadLevel("Instructions");
		Instructions();
		Host.Frame();
		// The instructions for the other platform are moved to y 100, and the fly button gets its
		// sprite only on Android.
		Assert.Equal(android ? 100 : 0, GameObject.Find("WEB instructions").transform.position.y);
		Assert.Equal(android ? 0 : 100, GameObject.Find("ANDROID instructions").transform.position.y);
		Assert.Equal(android, Renderer("Fly button").sprite != null);
		Host.LoadLevel("InfoScreen");
		InfoScreen();
		Add<MenuButtonScript>("Quit button", 0, 0);
		// The same click on the link evaluates a script on WEB but opens the URL on Android.
		// Pressing escape asks to quit only on Android.
		Click(640, 216);
		Assert.Equal(android ? 0 : 1, Application.evaluated.Count);
		Assert.Equal(android ? 1 : 0, Application.openedURLs.Count);
		Input.SetKey("escape", true);
		Host.Frame();
		Assert.Equal(android, Application.quitAsked);
	}

	[Fact]
	public void QuitButtonQuitsOnlyOnATouchThatStartsInItsCorner()
	{
		GameRulesScript.platform = "ANDROID";
		MainCamera();
		Add<MenuButtonScript>("Quit button", 0, 0);
		Host.Run(0.5f);
		// A touch that begins at pixel (300, 300) and slides into the corner does not quit. The
		// touches are then cleared, and a fresh touch at (1200, 700), about world (7.78, 4.72),
		// does quit.
		Input.SetTouches(new Vector2(300, 300));
		Host.Frame();
		Input.SetTouches(new Vector2(1200, 700));
		Host.Frame();
		Assert.False(Application.quitAsked);
		Input.SetTouches();
		Host.Frame();
		Input.SetTouches(new Vector2(1200, 700));
		Host.Frame();
		Assert.True(Application.quitAsked);
	}
}
