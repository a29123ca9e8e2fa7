/*
 * Tests the game's targets, traps and bosses by building each scene from pieces and hitting them
 * with a fireball that sits far away and is moved onto a point for a single frame. Each test calls
 * StartPlay to set playerHasStarted after one frame. Restart clears that flag, and the tests then
 * check which pieces go back to where they began. Outcomes are read from positions, sprite names,
 * renderer and collider flags, health values and the music clip, often after Host.Run has advanced
 * a set number of seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static World1Level1;

public class TargetsAndBossesTests : GameTest
{
	/// <summary>
	/// The fireball waits at this point, far from every piece, so it touches nothing between hits.
	/// </summary>
	static readonly Vector3 away = new Vector3(-500, 500, 0);

	static Transform Fireball()
	{
		GameObject fireball = Make("Fireball", away.x, away.y, "Fireball");
		Box(fireball, 0.5f, 0.5f, true);
		return fireball.transform;
	}

	// The fireball flies onto the point for a frame, then away for a frame.
	static void Hit(Transform fireball, Vector3 at)
	{
		fireball.position = at;
		Host.Frame();
		fireball.position = away;
		Host.Frame();
	}

	// A piece of a scene: a sprite, a sound, a weightless body, its boxes (true for a trigger) and its script.
	static T Piece<T>(string name, float x, float y, params bool[] triggers) where T : Component
	{
		GameObject piece = Make(name, x, y);
		piece.AddComponent<SpriteRenderer>();
		piece.AddComponent<AudioSource>();
		piece.AddComponent<Rigidbody2D>().gravityScale = 0;
		foreach (bool trigger in triggers) Box(piece, 1, 1, trigger);
		return piece.AddComponent<T>();
	}

	/// <summary>
	/// A prefab, not a scene object, so the objects it spawns are found by name with "(Clone)"
	/// added.
	/// </summary>
	static Transform ArrowPrefab(string name)
	{
		GameObject arrow = GameObject.Prefab(name);
		arrow.AddComponent<SpriteRenderer>();
		arrow.AddComponent<AudioSource>();
		Box(arrow, 0.5f, 0.5f, true);
		arrow.AddComponent<ShootingArrowScript>();
		return arrow.transform;
	}

	static string Sprite(Component piece)
	{
		return piece.GetComponent<SpriteRenderer>().sprite.name;
	}

	static string Clip(MusicScript music)
	{
		return music.GetComponent<AudioSource>().clip.name;
	}

	// The level waits for the dragon for a frame, then the dragon starts.
	static void StartPlay()
	{
		Host.Frame();
		GameRulesScript.playerHasStarted = true;
	}

	static void Restart()
	{
		GameRulesScript.playerHasStarted = false;
		Host.Frame();
	}

	[Fact]
	public void ToggleButtonCarriesItsPlatformToTheOtherEndAndBack()
	{
		Transform fireball = Fireball();
		MovingPlatformScript platform = Make("Moving platform", 10, 0).AddComponent<MovingPlatformScript>();
		platform.endPosition = new Vector2(10, 6);
		platform.speed = 3;
		ToggleButtonScript button = Piece<ToggleButtonScript>("Toggle button", 5, 0, true);
		button.buttonUpSprite = new Sprite("Up");
		button.buttonDownSprite = new Sprite("Down");
		button.cooldownTime = 1;
		button.affectedMovingPlatform = platform.transform;
		StartPlay();
		// The second hit comes straight after the first, well within the 1 s cooldown, and the
		// button shows Down.
		Hit(fireball, button.transform.position);
		Hit(fireball, button.transform.position);
		Assert.Equal("Down", Sprite(button));
		Host.Run(0.9f);
		// At speed 3, the 0.9 s run plus the frames of the two hits brings the platform to y 2.90.
		// By 2.4 s it has reached its end at y 6, and the button is Up again.
		Assert.Equal("(10.00, 2.90, 0.00)", platform.transform.position.ToString());
		Host.Run(1.5f);
		Assert.Equal("(10.00, 6.00, 0.00)", platform.transform.position.ToString());
		Assert.Equal("Up", Sprite(button));
		// A third hit sends the platform back to y 0. A fourth starts it again, and Restart puts
		// it back at y 0 with the button Up.
		Hit(fireball, button.transform.position);
		Host.Run(2.5f);
		Assert.Equal("(10.00, 0.00, 0.00)", platform.transform.position.ToString());
		Hit(fireball, button.transform.position);
		Host.Run(1);
		Restart();
		Assert.Equal("(10.00, 0.00, 0.00)", platform.transform.position.ToString());
		Assert.Equal("Up", Sprite(button));
	}

	[Fact]
	public void FireballsBreakBurnWakeAndKnockAwayTargetsThatComeBackAtRestart()
	{
		Transform fireball = Fireball();
		// The dragon is placed at (31, -1), next to the monkey, and the monkey's move toward x
		// above 30 and y below 0 is checked.
		Make("Dragon", 31, -1);
		BreakingIceScript ice = Piece<BreakingIceScript>("Ice", 5, 0, false, true);
		GameObject bush = Make("Bush", 10, 0);
		bush.AddComponent<SpriteRenderer>().sortingLayerName = "Between ground and grass";
		GameObject fire = Make("Fire", 10, 0);
		fire.transform.parent = bush.transform;
		ParticleSystem flames = fire.AddComponent<ParticleSystem>();
		Renderer flamesRenderer = fire.AddComponent<Renderer>();
		Box(fire, 1, 1, true);
		fire.AddComponent<BurnScript>();
		BarrelShootingArrowsScript barrel = Piece<BarrelShootingArrowsScript>("Barrel shooting arrows", 15, 0, true);
		barrel.shootingArrow = ArrowPrefab("Shooting arrow");
		SpikeBallCupScript spikeBall = Piece<SpikeBallCupScript>("Spike ball", 20, 0, true);
		SpikeHingeTrapScript trap = Piece<SpikeHingeTrapScript>("Spike hinge trap", -34, 0, true);
		FollowMonkeyScript monkey = Piece<FollowMonkeyScript>("Monkey", 30, 0, false, true);
		monkey.sleepSprite = new Sprite("Asleep");
		monkey.awakeSprite = new Sprite("Awake");
		StartPlay();
		Hit(fireball, ice.transform.position);
		Hit(fireball, fire.transform.position);
		// The barrel and spike ball are hit 0.3 to the left of their centres, at x 14.7 and 19.7,
		// and both are knocked to the right. The trap is hit up and to the left of centre and
		// moves right and down.
		Hit(fireball, new Vector3(14.7f, 0, 0));
		Hit(fireball, new Vector3(19.7f, 0, 0));
		Hit(fireball, new Vector3(-34.3f, 0.3f, 0));
		Hit(fireball, monkey.transform.position);
		Host.Run(0.5f);
		Assert.False(ice.GetComponent<SpriteRenderer>().enabled);
		Assert.False(ice.GetComponent<BoxCollider2D>().enabled);
		Assert.True(flames.isPlaying && flamesRenderer.enabled);
		// The flames move from the bush's sorting layer to "Grass".
		Assert.Equal("Grass", flamesRenderer.sortingLayerName);
		Assert.True(barrel.transform.position.x > 16 && spikeBall.transform.position.x > 21);
		Assert.True(trap.transform.position.x > -34 && trap.transform.position.y < 0);
		Assert.Equal("Awake", Sprite(monkey));
		Assert.True(monkey.transform.position.x > 30 && monkey.transform.position.y < 0);
		Restart();
		Assert.True(ice.GetComponent<SpriteRenderer>().enabled && ice.GetComponent<BoxCollider2D>().enabled);
		Assert.False(flames.isPlaying || flamesRenderer.enabled);
		// Restart brings back the ice, puts out the fire, and returns the barrel, spike ball and
		// monkey to their start, with the monkey asleep again. The trap is not moved back; it only
		// stays where it stopped.
		Assert.Equal("(15.00, 0.00, 0.00)", barrel.transform.position.ToString());
		Assert.Equal("(20.00, 0.00, 0.00)", spikeBall.transform.position.ToString());
		Vector3 trapStopped = trap.transform.position;
		Assert.Equal("(30.00, 0.00, 0.00)", monkey.transform.position.ToString());
		Assert.Equal("Asleep", Sprite(monkey));
		Host.Run(0.5f);
		Assert.Equal(trapStopped, trap.transform.position);
	}

	[Fact]
	public void SnakeComesOutOfHolesAndSevenBurntBacksRaiseTheVolcano()
	{
		Transform fireball = Fireball();
		MusicScript music = Music();
		Transform volcano = Volcano(25, 0).transform;
		SnakeMoveScript snake = Piece<SnakeMoveScript>("Snake", 0, 0);
		snake.volcano = volcano;
		List<Vector3> backs = new List<Vector3>();
		// The seven backs are placed far away at y 30 and x -30, -32, … -42, so only the fireball
		// reaches them.
		for (int i = 0; i < 7; i++) backs.Add(Piece<SnakeBackScript>("Snake back", -30 - 2 * i, 30, true).transform.position);
		StartPlay();
		// At start the volcano sits at y -13.27.
		Assert.Equal(-13.27f, volcano.position.y, 2);
		Host.Run(3);
		Vector3 at = snake.transform.position;
		// After 3 s the snake must stand at one of a fixed set of x or y values, which are printed
		// if the check fails.
		Assert.True(Array.IndexOf(new[] { "7.61", "12.98", "18.33" }, at.x.ToString("F2")) >= 0 || Array.IndexOf(new[] { "2.99", "-6.23" }, at.y.ToString("F2")) >= 0, at.ToString());
		Hit(fireball, backs[0]);
		// The first back is hit twice, yet health only drops to 6, so each back counts once.
		Hit(fireball, backs[0]);
		Assert.Equal(6, snake.myHealth);
		for (int i = 1; i < 6; i++) Hit(fireball, backs[i]);
		Host.Run(1);
		// After six backs the volcano is still low and the world music still plays. The seventh
		// back switches to the end clip, and within 5 s the volcano has risen to y -7.4 and Music
		// 4 plays.
		Assert.Equal(-13.27f, volcano.position.y, 2);
		Assert.Equal("World 1 music", Clip(music));
		Hit(fireball, backs[6]);
		Host.Run(1);
		Assert.Equal("End level music", Clip(music));
		Host.Run(4);
		Assert.Equal(-7.4f, volcano.position.y, 1);
		Assert.Equal("Music 4", Clip(music));
	}

	[Fact]
	public void GargoyleLosesItsArmourToSpikeBallArrowAndBombThenFireballsBeatIt()
	{
		// Loaded as World2Level10, the level whose name the music tests treat as a boss level, so
		// the win here does not play the end-level clip.
		Host.LoadLevel("World2Level10");
		Transform fireball = Fireball();
		Make("Dragon", -20, 0);
		MusicScript music = Music();
		Transform volcano = Volcano(30, 0).transform;
		GargoyleScript gargoyle = Piece<GargoyleScript>("Gargoyle", 20.07f, 0, true);
		gargoyle.volcano = volcano;
		Piece<BarrelShootingArrowsScript>("Mouth", 20.07f, 0).shootingArrow = ArrowPrefab("Gargoyle spike");
		BarrelShootingArrowsScript barrel = Piece<BarrelShootingArrowsScript>("Barrel shooting arrows", 10, 0);
		// The barrel is rotated -90 degrees around z.
		barrel.transform.rotation = Quaternion.Euler(0, 0, -90);
		barrel.shootingArrow = ArrowPrefab("Shooting arrow");
		BombScript bomb = Piece<BombScript>("Bomb", 20.07f, 0, true);
		Transform hole = Make("Bomb hole", 20.07f, 20).transform;
		bomb.transform.parent = hole;
		bomb.GetComponent<Rigidbody2D>().isKinematic = true;
		bomb.bombSprite = new Sprite("Bomb");
		bomb.whiteCircleSprite = new Sprite("White circle");
		DestroyIfHitScript spikeBall = Piece<DestroyIfHitScript>("Spike ball", 10, 5, true);
		StartPlay();
		// A fireball hit while the armour is on is followed by a spike ball moved onto the
		// gargoyle. The spike ball is used up, and the mouth has not fired any spike after 4 s.
		Hit(fireball, gargoyle.transform.position);
		spikeBall.transform.position = gargoyle.transform.position;
		Host.Run(4);
		Assert.False(spikeBall.GetComponent<SpriteRenderer>().enabled);
		Assert.Null(GameObject.Find("Gargoyle spike(Clone)"));
		// The bomb hole, with the kinematic bomb as its child, is moved onto the gargoyle. Within
		// 8 s a gargoyle spike has been fired to the left of x 20.
		hole.position = gargoyle.transform.position;
		Host.Run(8);
		Assert.True(GameObject.Find("Gargoyle spike(Clone)").transform.position.x < 20);
		// Twelve hits leave the volcano at y -9.37 and the world music playing. The thirteenth
		// beats the gargoyle: the volcano rises to -6, the gargoyle moves to x 26 or beyond, its
		// spike hides, and Music 4 plays.
		for (int i = 0; i < 12; i++) Hit(fireball, gargoyle.transform.position);
		Host.Run(1);
		Assert.Equal(-9.37f, volcano.position.y, 2);
		Assert.Equal("World 1 music", Clip(music));
		Hit(fireball, gargoyle.transform.position);
		Host.Run(5);
		Assert.Equal(-6, volcano.position.y, 1);
		Assert.True(gargoyle.transform.position.x >= 26);
		Assert.False(GameObject.Find("Gargoyle spike(Clone)").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("Music 4", Clip(music));
	}

	static void WaitForBoss(BossScript boss)
	{
		// Steps frames until the boss is visible, but gives up after 600 frames so a boss that
		// never shows cannot hang the test.
		for (int frame = 0; frame < 600 && !boss.GetComponent<SpriteRenderer>().enabled; frame++) Host.Frame();
	}

	[Fact]
	public void LastLevelButtonsOpenTheFirstDoorAndWakeTheBossWhoOpensTheLastDoor()
	{
		Transform fireball = Fireball();
		// The camera looks at (40, -22); the side tests below are measured around that centre.
		MainCamera().transform.position = new Vector3(40, -22, -10);
		MusicScript music = Music();
		Transform dragon = Make("Dragon", 0, 0).transform;
		Transform lastDoor = Make("Last door", 0, -20).transform;
		Transform[] buttons = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			LastLevelButtonScript button = Piece<LastLevelButtonScript>("Button", 2 * i, 10, true);
			button.button1 = new Sprite("Star");
			button.button2 = new Sprite("Stone");
			buttons[i] = button.transform;
		}
		FirstDoorScript door = Make("First door", 14, 0).AddComponent<FirstDoorScript>();
		door.myButton = buttons[0];
		BossScript boss = Piece<BossScript>("Boss", 0, 0, true);
		boss.stoneWingsUpMouthOpen = boss.stoneWingsUpMouthClosed = boss.stoneWingsDownMouthOpen = boss.stoneWingsDownMouthClosed = new Sprite("Stone");
		boss.blueWingsUpMouthOpen = boss.blueWingsUpMouthClosed = boss.blueWingsDownMouthOpen = boss.blueWingsDownMouthClosed = new Sprite("Blue");
		boss.button1 = buttons[0];
		boss.button2 = buttons[1];
		boss.button3 = buttons[2];
		boss.button4 = buttons[3];
		boss.button5 = buttons[4];
		boss.lastDoor = lastDoor;
		StartPlay();
		// Hitting the first button turns it to stone and moves the first door from x 14 to 10.3 or
		// less within 1 s.
		Hit(fireball, buttons[0].position);
		Assert.Equal("Stone", Sprite(buttons[0]));
		Host.Run(1);
		Assert.True(door.transform.position.x <= 10.3f);
		// With the dragon moved down to y -8, the final music starts and the door returns to x 14
		// or beyond.
		dragon.position = new Vector3(0, -8, 0);
		Host.Run(1);
		Assert.Equal("Final level music", Clip(music));
		Assert.True(door.transform.position.x >= 14);
		HashSet<string> sides = new HashSet<string>();
		// Over 7200 frames, each time the boss goes from hidden to visible, the side it appears on
		// is recorded: left of x 31, right of 49, above y -7 or below -37. Any other point is
		// stored as its position and fails the subset check. Finding more than one side proves it
		// changes sides.
		for (int frame = 0; frame < 7200; frame++)
		{
			bool hidden = !boss.GetComponent<SpriteRenderer>().enabled;
			Host.Frame();
			Vector3 at = boss.transform.position;
			if (hidden && boss.GetComponent<SpriteRenderer>().enabled) sides.Add(at.x < 31 ? "Left" : at.x > 49 ? "Right" : at.y > -7 ? "Top" : at.y < -37 ? "Bottom" : at.ToString());
		}
		Assert.Subset(new HashSet<string> { "Left", "Right", "Top", "Bottom" }, sides);
		Assert.True(sides.Count > 1);
		WaitForBoss(boss);
		// While the boss is stone, a fireball does not lower its health of 20. Hitting the other
		// four buttons turns it blue.
		Hit(fireball, boss.transform.position);
		Assert.Equal(20, boss.myHealth);
		for (int i = 1; i < 5; i++)
		{
			Assert.Equal("Stone", Sprite(boss));
			Hit(fireball, buttons[i].position);
		}
		Assert.Equal("Blue", Sprite(boss));
		// After 19 hits the last door is at x 66.47, and the 20th hit opens it fully to x 72 or
		// beyond and plays the end clip.
		for (int i = 0; i < 19; i++)
		{
			WaitForBoss(boss);
			Hit(fireball, boss.transform.position);
		}
		Host.Run(1);
		Assert.Equal(66.47f, lastDoor.position.x, 2);
		WaitForBoss(boss);
		Hit(fireball, boss.transform.position);
		Host.Run(1);
		Assert.True(lastDoor.position.x >= 72);
		Assert.Equal("End level music", Clip(music));
	}

	// The names of the sprites that each piece shows over the seconds.
	static HashSet<string>[] SpritesShown(float seconds, params Component[] pieces)
	{
		HashSet<string>[] shown = new HashSet<string>[pieces.Length];
		for (int i = 0; i < pieces.Length; i++) shown[i] = new HashSet<string>();
		// Advances 1/60 s a frame, so 2 seconds samples about 120 frames.
		for (float time = 0; time < seconds; time += 1 / 60f)
		{
			Host.Frame();
			for (int i = 0; i < pieces.Length; i++) shown[i].Add(Sprite(pieces[i]));
		}
		return shown;
	}

	[Fact]
	public void SceneryAnimatesAndSnowStopsWhenTheLevelEnds()
	{
		MainCamera();
		MenuDragonScript menuDragon = Piece<MenuDragonScript>("Menu dragon", 0, 0);
		menuDragon.mySprites = Sprites("Menu dragon", 4);
		menuDragon.mySpeed = 5;
		AnimationTwoFramesScript grass = Piece<AnimationTwoFramesScript>("Grass", 0, 0);
		grass.sprites = Sprites("Grass", 2);
		grass.howOftenChangeSprite = 0.3f;
		TorchAnimationScript torch = Piece<TorchAnimationScript>("Torch", 0, 0);
		torch.anim1Sprite = new Sprite("Torch 1");
		torch.anim2Sprite = new Sprite("Torch 2");
		torch.anim3Sprite = new Sprite("Torch 3");
		torch.anim4Sprite = new Sprite("Torch 4");
		RotationScript cogwheel = Piece<RotationScript>("Cogwheel", 0, 0);
		cogwheel.speed = 100;
		GameObject snow = Make("Snow", 0, 0);
		ParticleSystem flakes = snow.AddComponent<ParticleSystem>();
		snow.AddComponent<Renderer>();
		snow.AddComponent<SnowScript>();
		flakes.Play();
		StarScript star = Star(0, 0);
		VolcanoScript volcano = Volcano(0, 0);
		Host.Frame();
		Vector2 from = menuDragon.transform.position;
		// The menu dragon starts outside the view, with |x| above 8.8 or |y| above 5, and within
		// 0.5 s it has moved at least 1 unit closer to the centre.
		Assert.True(Math.Abs(from.x) > 8.8f || Math.Abs(from.y) > 5, from.ToString());
		Host.Run(0.5f);
		Assert.True(Vector2.Distance(menuDragon.transform.position, Vector2.zero) < Vector2.Distance(from, Vector2.zero) - 1);
		HashSet<string>[] shown = SpritesShown(2, menuDragon, grass, star, volcano, torch);
		// Over 2 s, the menu dragon and the grass each show 2 sprites, the star and the volcano
		// each show 5, and the torch shows more than one.
		Assert.Equal(new[] { 2, 2, 5, 5 }, Array.ConvertAll(shown, names => names.Count)[0..4]);
		Assert.True(shown[4].Count > 1);
		// Before the start, the cogwheel stays upright. It turns once playerHasStarted is set, and
		// Restart sets it upright again.
		Assert.Equal("(0.00, 1.00, 0.00)", cogwheel.transform.up.ToString());
		Assert.True(flakes.isPlaying);
		GameRulesScript.playerHasStarted = true;
		Host.Frame();
		Assert.NotEqual("(0.00, 1.00, 0.00)", cogwheel.transform.up.ToString());
		Restart();
		Assert.Equal("(0.00, 1.00, 0.00)", cogwheel.transform.up.ToString());
		// Snow keeps falling until levelHasEnded is set, and stops within one frame after that.
		GameRulesScript.levelHasEnded = true;
		Host.Frame();
		Assert.False(flakes.isPlaying);
	}

	[Fact]
	public void CogwheelSpinsOnTheLevelSelectionWithoutAStart()
	{
		// On the ChooseLevel scene the cogwheel turns within 0.1 s even though playerHasStarted is
		// never set.
		Host.LoadLevel("ChooseLevel");
		RotationScript cogwheel = Piece<RotationScript>("Cogwheel", 0, 0);
		Host.Run(0.1f);
		Assert.NotEqual("(0.00, 1.00, 0.00)", cogwheel.transform.up.ToString());
	}
}
