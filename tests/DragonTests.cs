/*
 * Drives a level's dragon with held keys, mouse clicks and touches, and checks its flight, fire,
 * hazards, resets and starts. Each test builds the scene with Level or StartedLevel from the
 * GameTest base, which also gives every test a fresh engine and the rules' starting values. Time
 * moves on through Host.Frame and Host.Run. Results are read from positions, sprites, sounds and
 * GameRulesScript's static flags. Touch leaves its touch on the screen after its frame, so later
 * frames still see it until SetTouches is called with nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static World1Level1;

public class DragonTests : GameTest
{
	/// <summary>
	/// Waits half a second before the centre click because a click at 0.3 seconds does not start
	/// the flight, as the web start test shows; the dragon is returned already flying.
	/// </summary>
	static PlayerScript StartedLevel()
	{
		PlayerScript dragon = Level();
		Host.Run(0.5f);
		Click(640, 360);
		return dragon;
	}

	/// <summary>
	/// Sets one touch at the pixel and runs a single frame. The touch stays afterwards: SetTouches
	/// replaces the whole list, and nothing here clears it.
	/// </summary>
	static void Touch(float x, float y)
	{
		Input.SetTouches(new Vector2(x, y));
		Host.Frame();
	}

	/// <summary>
	/// A square zone named name at (x, y), with a sprite, a size-by-size box made by Box with true,
	/// and a sound made by Sound under the same name, which the tests read through AudioSource.
	/// </summary>
	static GameObject Trigger(string name, float x, float y, float size)
	{
		GameObject made = Make(name, x, y);
		made.AddComponent<SpriteRenderer>();
		Box(made, size, size, true);
		Sound(made, name);
		return made;
	}

	/// <summary>
	/// The gravity scale is the value the tests read most: above 5 while the dragon dives under a
	/// held key, below 0.2 on ground or in wind, and 0 at the nest or in water.
	/// </summary>
	static float Gravity(PlayerScript dragon)
	{
		return dragon.GetComponent<Rigidbody2D>().gravityScale;
	}

	[Fact]
	public void DragonWaitsForAKeyThenTurnsFliesAlongItsHeadingFlipsAndDiesOutOfBounds()
	{
		PlayerScript dragon = Level();
		SpriteRenderer sprite = dragon.GetComponent<SpriteRenderer>();
		// Without a key the dragon stays at the nest for a full second.
		Host.Run(1);
		Assert.False(GameRulesScript.playerHasStarted);
		// Left is held through the next 30 frames and each frame's sprite is kept, so the flapping
		// is checked by which names appeared rather than when.
		Input.SetKey("left", true);
		List<string> sprites = new List<string>();
		for (int i = 0; i < 30; i++)
		{
			Host.Frame();
			sprites.Add(sprite.sprite.name);
		}
		Assert.True(GameRulesScript.playerHasStarted);
		// After 30 frames of left the dragon has turned to between 40 and 60 degrees, passed x 2
		// and dives with a gravity scale above 5.
		Assert.InRange(dragon.transform.rotation.eulerAngles.z, 40, 60);
		Assert.True(dragon.transform.position.x > 2);
		Assert.True(Gravity(dragon) > 5);
		Assert.Contains("Dragon 1", sprites);
		Assert.Contains("Dragon 4", sprites);
		// Another 0.6 seconds of turning flip it upside down: the y scale goes from 5 to -5 and
		// the sprite is Dragon 12.
		Host.Run(0.6f);
		Assert.Equal(-5, dragon.transform.localScale.y);
		Assert.Equal("Dragon 12", sprite.sprite.name);
		Input.SetKey("left", false);
		// x 81 lies outside World1Level1's bounds, so one frame resets the dragon: not started,
		// kinematic, at the origin and upright with y scale 5.
		dragon.transform.position = new Vector3(81, 0, 0);
		Host.Frame();
		Assert.False(GameRulesScript.playerHasStarted);
		Assert.True(dragon.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(Vector3.zero, dragon.transform.position);
		Assert.Equal(5, dragon.transform.localScale.y);
	}

	[Fact]
	public void FlightLandsSoftlyOnGroundAndKeepsTheLevelsBounds()
	{
		PlayerScript dragon = Level();
		// A ground strip under the nest; half a second after the start the dragon rests on it with
		// a gravity scale under 0.2.
		Ground(0, -1, 20);
		Host.Run(0.5f);
		Click(640, 360);
		Host.Run(0.5f);
		Assert.True(Gravity(dragon) < 0.2f);
		// The bounds follow selectedLevelName as it stands on the frame, not the level that was
		// loaded: under World2Level4, (100, -90) is inside and x 121 is outside.
		GameRulesScript.selectedLevelName = "World2Level4";
		dragon.transform.position = new Vector3(100, -90, 0);
		Host.Frame();
		Assert.True(GameRulesScript.playerHasStarted);
		dragon.transform.position = new Vector3(121, 0, 0);
		Host.Frame();
		Assert.False(GameRulesScript.playerHasStarted);
	}

	[Fact]
	public void CameraFollowsAndBobsGroundTakesTheWorldsColourAndSkyScrolls()
	{
		GameRulesScript.selectedWorldNumber = 2;
		PlayerScript dragon = Level();
		SpriteRenderer ground = Ground(0, -4, 40).GetComponent<SpriteRenderer>();
		GameObject background = Make("Background ground", 0, -3);
		background.AddComponent<GroundScript>();
		SpriteRenderer backgroundSprite = background.AddComponent<SpriteRenderer>();
		GameObject bigGround = Make("Big ground", 0, -20);
		bigGround.AddComponent<SpriteRenderer>();
		bigGround.AddComponent<BigGroundColorScript>();
		GameObject sky = Make("Sky", 0, 0);
		sky.AddComponent<SpriteRenderer>();
		sky.AddComponent<SkyScript>();
		Host.Run(0.5f);
		// The ground colour is one of four values. The ground sprite and the big ground's material
		// take it, and the background ground takes it 0.4 darker in each channel: for (0.55, 1,
		// 0.65) that is (0.15, 0.6, 0.25).
		Color color = GameRulesScript.groundColor;
		Assert.Contains(color, new Color[] { new Color(0.35f, 1, 0.95f, 1), new Color(0.55f, 1, 0.65f, 1), new Color(0.05f, 0.7f, 0.97f, 1), Color.white });
		Assert.Equal(color, ground.color);
		// The ground made with 40 ends with an x scale of 5.04, and the background ground sinks
		// from y -3 to -3.1.
		Assert.Equal(5.04f, ground.transform.localScale.x);
		Assert.Equal(new Color(color.r - 0.4f, color.g - 0.4f, color.b - 0.4f, 1), backgroundSprite.color);
		Assert.Equal(-3.1f, background.transform.position.y, 0.001f);
		Assert.Equal(color, bigGround.GetComponent<Renderer>().material.color);
		Assert.Equal("Ground", bigGround.GetComponent<Renderer>().sortingLayerName);
		Assert.Equal("Sky", sky.GetComponent<Renderer>().sortingLayerName);
		// Half a second of waiting scrolls the sky's texture by more than 0.1 along x.
		Assert.True(sky.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x > 0.1f);
		Click(640, 360);
		Host.Run(0.5f);
		Transform camera = Camera.main.transform;
		// Once flying, the camera sits on the dragon's x and y at z -10 with no roll. After
		// cameraBobbing is turned on, half a second of flight tilts it.
		Assert.Equal(new Vector3(dragon.transform.position.x, dragon.transform.position.y, -10), camera.position);
		Assert.Equal(0, camera.rotation.eulerAngles.z);
		GameRulesScript.cameraBobbing = true;
		Host.Run(0.5f);
		Assert.NotEqual(0, camera.rotation.eulerAngles.z);
	}

	[Fact]
	public void FireShootsAFireballAheadWithTheMouthOpenAndASoundUntilItHitsGround()
	{
		PlayerScript dragon = StartedLevel();
		// A Ground-tagged wall at x 8, made by Box with 1 by 10 and false, for the fireball to
		// hit.
		Box(Make("Ground", 8, 0, "Ground"), 1, 10, false);
		Press("space");
		Transform fireball = GameObject.FindGameObjectsWithTag("Fireball")[0].transform;
		Transform mouth = dragon.transform;
		// The fireball starts 1.5 along the dragon's right and 0.1 along its up, within 0.001, so
		// its start follows the dragon's heading.
		Assert.True(Vector3.Distance(mouth.position + mouth.right * 1.5f + mouth.up * 0.1f, fireball.position) < 0.001f);
		string[] mouthOpen = { "Dragon 6", "Dragon 7", "Dragon 8", "Dragon 9", "Dragon 10", "Dragon 11" };
		Assert.Contains(dragon.GetComponent<SpriteRenderer>().sprite.name, mouthOpen);
		Assert.True(dragon.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.1f);
		Assert.True(fireball.position.x > 3);
		// A tenth of a second later the fireball has passed x 3, and an object whose name starts
		// with Fireball smoke lies within 0.5 of it.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), smoke => smoke.name.StartsWith("Fireball smoke") && Vector3.Distance(smoke.transform.position, fireball.position) < 0.5f);
		Host.Run(0.5f);
		// Past x 900 is where the fireball is expected once the wall at x 8 has stopped it; by
		// then the mouth has closed again.
		Assert.True(fireball.position.x > 900);
		Assert.DoesNotContain(dragon.GetComponent<SpriteRenderer>().sprite.name, mouthOpen);
	}

	[Fact]
	public void FireShootsAtMostEvery0_3SecondsWithTheThreeFireballsInTurn()
	{
		PlayerScript dragon = StartedLevel();
		GameObject[] fireballs = GameObject.FindGameObjectsWithTag("Fireball");
		// A fireball counts as fired while it lies within 2 of the dragon. One not yet shot is
		// further away, as the false check after the early c press shows.
		Func<int, bool> ready = which => Vector3.Distance(fireballs[which].transform.position, dragon.transform.position) < 2;
		Press("x");
		Assert.True(ready(0));
		// x, c, space and the right mouse button all fire. Pressing c 0.25 seconds after the first
		// shot does nothing, and pressing it 0.05 seconds later fires the second fireball, so the
		// wait lies near 0.3 seconds.
		Host.Run(0.25f);
		Press("c");
		Assert.False(ready(1));
		Host.Run(0.05f);
		Press("c");
		Assert.True(ready(1));
		Host.Run(0.3f);
		Click(0, 0, 1);
		Assert.True(ready(2));
		// Another 0.3 seconds take the first fireball away, and the next press shoots it again:
		// the three fireballs take turns.
		Host.Run(0.3f);
		Assert.False(ready(0));
		Press("x");
		Assert.True(ready(0));
	}

	[Fact]
	public void ThornsWithHurtfulScriptCostOneHealthAndADeathBringsTheDragonBackToItsNest()
	{
		PlayerScript dragon = Level();
		TimeScript timer = GameObject.Find("Colon").GetComponent<TimeScript>();
		// A thorn box of size 60 around (1, 0), so the dragon at the nest overlaps it from the
		// first frame.
		GameObject thorns = Trigger("Thorns", 1, 0, 60);
		thorns.AddComponent<ThornsScript>();
		thorns.AddComponent<HurtfulScript>();
		Host.Run(0.5f);
		// Before the start the thorns' collider is off, so waiting at the nest costs nothing; the
		// start click turns it on.
		Assert.False(thorns.GetComponent<Collider2D>().enabled);
		Click(640, 360);
		Host.Frame();
		Assert.True(thorns.GetComponent<Renderer>().enabled);
		// The hit takes health from 3 to 2, tints the dragon (1, 0.5, 0.5) and plays the thorns'
		// sound.
		Assert.Equal(2, dragon.health);
		Assert.Equal(new Color(1, 0.5f, 0.5f, 1), dragon.GetComponent<SpriteRenderer>().color);
		Assert.True(thorns.GetComponent<AudioSource>().isPlaying);
		// Staying inside costs nothing more for 1.4 seconds, but 0.2 seconds later a second point
		// is lost, so hits repeat after a hurt time between those two marks.
		Host.Run(1.4f);
		Assert.Equal(2, dragon.health);
		Host.Run(0.2f);
		Assert.Equal(1, dragon.health);
		Assert.NotEqual(0, timer.time4Number);
		// The next hit leaves no health. The dragon is back at the nest and not started, with the
		// nest's 3 health, the timer at 3, 0, 0, 0, a white tint and the thorns' collider off
		// again.
		Host.Run(1.5f);
		Assert.False(GameRulesScript.playerHasStarted);
		Assert.Equal(Vector3.zero, dragon.transform.position);
		Assert.Equal(3, dragon.health);
		Assert.Equal(new[] { 3, 0, 0, 0 }, new[] { timer.time1Number, timer.time2Number, timer.time3Number, timer.time4Number });
		Assert.Equal(Color.white, dragon.GetComponent<SpriteRenderer>().color);
		Assert.False(thorns.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void IciclesBouldersSpikeBallsAndDangerCubesHurtOnceAHurtTime()
	{
		// Builds a fresh level for each hazard, adds the hazard, waits out the start delay, starts
		// and flies for a second. A result of 2 means exactly one point was lost from the nest's 3
		// in that second.
		Func<Action, int> healthAfterASecond = build =>
		{
			PlayerScript dragon = Level();
			build();
			Host.Run(0.5f);
			Click(640, 360);
			Host.Run(1);
			return dragon.health;
		};
		Assert.Equal(2, healthAfterASecond(() => Icicle(0.5f, 1.5f)));
		Assert.Equal(2, healthAfterASecond(() =>
		{
			GameObject boulder = Trigger("Falling boulder", 2, 0, 1.5f);
			boulder.AddComponent<Rigidbody2D>();
			boulder.AddComponent<FallingBoulderScript>();
		}));
		Assert.Equal(2, healthAfterASecond(() =>
		{
			GameObject ball = Trigger("Spike ball", 1, 0, 1);
			ball.AddComponent<Rigidbody2D>();
			ball.AddComponent<SpikeBallCupScript>();
		}));
		Assert.Equal(2, healthAfterASecond(() =>
		{
			// The cube starts three units above the nest.
			GameObject cube = Trigger("Danger cube", 0, 3, 1);
			cube.AddComponent<DangerCubeScript>();
			cube.AddComponent<HurtfulScript>();
		}));
	}

	[Fact]
	public void RetryByKeyOrCornerStartsAgainAtTheNestWithItsHealthAndTime()
	{
		// The nest gives 2 health here, so the reset has to restore 2 rather than the default 3.
		PlayerScript dragon = Level(nestHealth: 2);
		Rigidbody2D body = dragon.GetComponent<Rigidbody2D>();
		TimeScript timer = GameObject.Find("Colon").GetComponent<TimeScript>();
		GameObject retry = Make("Retry button", 0, 0);
		SpriteRenderer retrySprite = retry.AddComponent<SpriteRenderer>();
		MenuButtonScript button = retry.AddComponent<MenuButtonScript>();
		button.retryButtonSprite = new Sprite("Retry");
		button.quitButtonSprite = new Sprite("Quit");
		Host.Run(0.5f);
		// The menu button shows the quit sprite before the start and the retry sprite once the
		// dragon flies.
		Assert.Equal("Quit", retrySprite.sprite.name);
		Input.SetKey("left", true);
		Host.Run(1);
		Input.SetKey("left", false);
		Assert.Equal("Retry", retrySprite.sprite.name);
		// R and one frame put the whole flight back: origin, no turn, upright scale, no velocity
		// or spin, no gravity, kinematic, the nest's health and the timer's start.
		Press("r");
		Host.Frame();
		Assert.False(GameRulesScript.playerHasStarted);
		Assert.True(body.isKinematic);
		Assert.Equal(Vector3.zero, dragon.transform.position);
		Assert.Equal(0, dragon.transform.rotation.eulerAngles.z);
		Assert.Equal(5, dragon.transform.localScale.y);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(0, body.angularVelocity);
		Assert.Equal(0, body.gravityScale);
		Assert.Equal(2, dragon.health);
		Assert.Equal(new[] { 3, 0, 0, 0 }, new[] { timer.time1Number, timer.time2Number, timer.time3Number, timer.time4Number });
		// Half a second later the dragon is still at the nest, so a reset does not start it.
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, dragon.transform.position);
		Press("right");
		Host.Run(1);
		// Once flying, a click in the top-right corner retries instead of leaving: the flight
		// stops and no fade out begins.
		Click(1270, 710);
		Assert.False(GameRulesScript.playerHasStarted);
		Assert.False(GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut);
	}

	[Fact]
	public void WindPushesAndLiftsTheDragonLastWindLiftsItAndWaterSplashes()
	{
		PlayerScript dragon = StartedLevel();
		GameObject wind = Trigger("Wind", 0, 0, 8);
		wind.transform.rotation = Quaternion.Euler(0, 0, 90);
		wind.AddComponent<WindScript>();
		Host.Run(0.5f);
		Assert.True(wind.GetComponent<AudioSource>().isPlaying);
		Assert.True(dragon.transform.position.y > 0.5f);
		Assert.True(Gravity(dragon) < 0.2f);
		dragon = StartedLevel();
		Make("Last wind", 0, 0).AddComponent<LastWindScript>();
		GameObject water = Trigger("Water", 0, -8, 4);
		water.AddComponent<WaterScript>();
		Host.Run(1.4f);
		Assert.True(water.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.6f);
		Assert.True(dragon.transform.position.y < -9.68f);
		Assert.Equal(0, Gravity(dragon));
	}

	[Fact]
	public void WebStartsOnAClickAfterTheStartDelayOutsideTheTopRightCornerWhichLeavesForTheLevelSelection()
	{
		// Three levels in turn. A click at 0.3 seconds is too early and one at 0.5 starts; a click
		// on the right edge below the corner also starts; a click in the top-right corner before
		// the start fades out to ChooseLevel instead.
		Level();
		Host.Run(0.3f);
		Click(100, 710);
		Assert.False(GameRulesScript.playerHasStarted);
		Host.Run(0.2f);
		Click(100, 710);
		Assert.True(GameRulesScript.playerHasStarted);
		Level();
		Host.Run(0.5f);
		Click(1270, 300);
		Assert.True(GameRulesScript.playerHasStarted);
		Level();
		Host.Run(0.5f);
		Click(1270, 710);
		Assert.False(GameRulesScript.playerHasStarted);
		Assert.True(GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut);
		Assert.Equal("ChooseLevel", GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName);
	}

	[Fact]
	public void AndroidStartsOnAFreshTouchLowerRightFiresLowerLeftAndItsTopRightCornerRetriesOrLeaves()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerScript dragon = Level();
		FadeScript fade = GameObject.Find("Fade").GetComponent<FadeScript>();
		// Fired means the first Fireball-tagged object lies within 2 of the dragon.
		Func<bool> fired = () => Vector3.Distance(GameObject.FindGameObjectsWithTag("Fireball")[0].transform.position, dragon.transform.position) < 2;
		// A touch held from before the start delay ends does not start the flight, even after the
		// delay; it has to be lifted. The lower-left and upper-middle touches that follow do not
		// start it either.
		Touch(1000, 100);
		Host.Run(0.5f);
		Assert.False(GameRulesScript.playerHasStarted);
		Input.SetTouches();
		Host.Frame();
		Touch(300, 100);
		Touch(700, 600);
		Assert.False(GameRulesScript.playerHasStarted);
		// A lower-right touch starts the flight, and only after that does a lower-left touch fire.
		Touch(1000, 100);
		Assert.True(GameRulesScript.playerHasStarted);
		Assert.False(fired());
		Touch(300, 100);
		Assert.True(fired());
		// A touch in the top-right corner first retries. Touching there again while the touch is
		// still held does nothing, and only a fresh touch after lifting starts the fade out.
		Touch(1000, 600);
		Assert.False(GameRulesScript.playerHasStarted);
		Touch(1000, 600);
		Assert.False(fade.fadeOut);
		Input.SetTouches();
		Host.Frame();
		Touch(1000, 600);
		Assert.True(fade.fadeOut);
	}
}
