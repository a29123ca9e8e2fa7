/*
 * Builds the first level in code when the host loads "World1Level1": Build calls one builder per
 * object, and each builder makes a named, tagged GameObject at its position, adds the renderer,
 * collider, sound and script it needs and fills that script's public fields. Scripts get Awake and
 * Start only on the next Host.Frame, once every object exists.
 */
using UnityEngine;

// The first level's objects as its scene holds them: names, tags, components and public fields.
// Sprites and clips are blank placeholders, named.
public static class World1Level1
{
	/// <summary>
	/// Names are the given name plus the index, so Sprites("Star", 5) gives "Star 0" to "Star 4"; a
	/// count of zero gives an empty array.
	/// </summary>
	public static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + " " + i);
		return sprites;
	}

	/// <summary>
	/// The object is in the scene from the moment it is made, at z 0; callers that need another
	/// depth, such as MainCamera, set the position again afterwards.
	/// </summary>
	public static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	public static BoxCollider2D Box(GameObject on, float width, float height, bool trigger)
	{
		BoxCollider2D box = on.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The clip's length bounds how long a non-looping source reports isPlaying; it is half a
	/// second unless given.
	/// </summary>
	public static AudioSource Sound(GameObject on, string clip, float length = 0.5f)
	{
		AudioSource source = on.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		return source;
	}

	public static Camera MainCamera()
	{
		GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		return camera.AddComponent<Camera>();
	}

	public static FadeScript Fade()
	{
		GameObject fade = Make("Fade", 0, 0);
		fade.AddComponent<SpriteRenderer>();
		Sound(fade, "Start level");
		return fade.AddComponent<FadeScript>();
	}

	/// <summary>
	/// The level music loops from MusicScript's Start; the end level clip lasts 4 seconds without
	/// looping, so isPlaying turns false after it and lets music4 take over.
	/// </summary>
	public static MusicScript Music()
	{
		GameObject music = Make("Music", 0, 0);
		Sound(music, "World 1 music", 90);
		MusicScript script = music.AddComponent<MusicScript>();
		script.endLevelMusic = new AudioClip("End level music", 4);
		script.music4 = new AudioClip("Music 4", 60);
		script.finalLevelMusic = new AudioClip("Final level music", 60);
		return script;
	}

	// "Colon" counts the time down on "Time1" to "Time4": minutes, tens, seconds, hundredths.
	public static TimeScript Timer(int time1, int time2, int time3, int time4)
	{
		GameObject colon = Make("Colon", 0, 0);
		colon.AddComponent<SpriteRenderer>();
		Sound(colon, "Time is up");
		TimeScript time = colon.AddComponent<TimeScript>();
		time.numberSprites = Sprites("Number", 10);
		time.time1Number = time1;
		time.time2Number = time2;
		time.time3Number = time3;
		time.time4Number = time4;
		for (int i = 1; i <= 4; i++) Make("Time" + i, 0, 0).AddComponent<SpriteRenderer>();
		return time;
	}

	public static CheckpointScript Nest(float x, float y, int health)
	{
		GameObject nest = Make("Nest", x, y);
		nest.AddComponent<SpriteRenderer>();
		CheckpointScript checkpoint = nest.AddComponent<CheckpointScript>();
		checkpoint.nestEmpty = new Sprite("Nest empty");
		checkpoint.nestEgg = new Sprite("Nest egg");
		checkpoint.checkpointChecked = true;
		checkpoint.dragonHatchedHere = true;
		checkpoint.dragonHealthWhenCheckpoint = health;
		return checkpoint;
	}

	// The fireball prefab, with its smoke prefab, that the dragon reuses three times.
	public static Transform FireballPrefab()
	{
		// Both are prefabs, kept out of the scene until copied. The smoke is not a child of the
		// fireball, so a copied fireball's fireballSmoke1 still points at the smoke prefab, not at
		// a copy.
		GameObject smoke = GameObject.Prefab("Fireball smoke");
		smoke.AddComponent<SpriteRenderer>();
		GameObject fireball = GameObject.Prefab("Fireball");
		fireball.tag = "Fireball";
		fireball.AddComponent<SpriteRenderer>();
		fireball.AddComponent<Rigidbody2D>().gravityScale = 0;
		Box(fireball, 0.5f, 0.5f, true);
		fireball.AddComponent<FireballScript>().fireballSmoke1 = smoke.transform;
		return fireball.transform;
	}

	public static PlayerScript Dragon(float x, float y, CheckpointScript nest)
	{
		GameObject dragon = Make("Dragon", x, y);
		dragon.transform.localScale = new Vector3(5, 5, 1);
		dragon.AddComponent<SpriteRenderer>();
		Rigidbody2D body = dragon.AddComponent<Rigidbody2D>();
		body.isKinematic = true;
		body.mass = 10;
		body.drag = 4;
		Box(dragon, 1.4f, 0.8f, false);
		Sound(dragon, "Fire breath");
		GameObject head = Make("Dragon head collider", x, y);
		head.transform.parent = dragon.transform;
		// Parenting kept the head's world position; this local offset is then scaled by the
		// dragon's 5, putting the head 1.2 right of and 0.2 above the dragon's centre while
		// unrotated. HurtfulScript matches this child by its name and reads PlayerScript from its
		// parent.
		head.transform.localPosition = new Vector3(0.24f, 0.04f, 0);
		Box(head, 0.6f, 0.6f, false);
		PlayerScript player = dragon.AddComponent<PlayerScript>();
		player.dragonSprites = Sprites("Dragon", 13);
		player.fireball = FireballPrefab();
		player.latestCheckpoint = nest.transform;
		return player;
	}

	public static GroundScript Ground(float x, float y, float width)
	{
		GameObject ground = Make("Ground", x, y, "Ground");
		ground.AddComponent<SpriteRenderer>();
		Box(ground, width, 1, false);
		return ground.AddComponent<GroundScript>();
	}

	public static StarScript Star(float x, float y)
	{
		GameObject star = Make("Star", x, y, "Star");
		star.AddComponent<SpriteRenderer>();
		Box(star, 1, 1, true);
		Sound(star, "Star");
		StarScript script = star.AddComponent<StarScript>();
		script.starSprites = Sprites("Star", 5);
		return script;
	}

	public static IcicleScript Icicle(float x, float y)
	{
		GameObject icicle = Make("Icicle", x, y);
		icicle.AddComponent<SpriteRenderer>();
		icicle.AddComponent<Rigidbody2D>().gravityScale = 0;
		Box(icicle, 0.5f, 1.5f, true);
		Sound(icicle, "Icicle");
		return icicle.AddComponent<IcicleScript>();
	}

	public static VolcanoScript Volcano(float x, float y)
	{
		GameObject volcano = Make("Volcano", x, y);
		volcano.AddComponent<SpriteRenderer>();
		Box(volcano, 4, 4, true);
		VolcanoScript script = volcano.AddComponent<VolcanoScript>();
		script.volcanoSprites = Sprites("Volcano", 5);
		return script;
	}

	// The whole level, as LoadLevel("World1Level1") makes it: the nest on the ground, three stars along
	// the ground, an icicle over the way and the volcano at the end.
	public static void Build()
	{
		MainCamera().gameObject.AddComponent<CameraScript>();
		// The nest comes before the dragon, whose latestCheckpoint is the nest's transform; both
		// start at the origin.
		CheckpointScript nest = Nest(0, 0, 3);
		Dragon(0, 0, nest);
		Timer(3, 0, 0, 0);
		// Centred at 30 and 80 wide, the ground spans x -10 to 70; with height 1 its top is at
		// -0.4, the height of the stars' centres.
		Ground(30, -0.9f, 80);
		Star(14, -0.4f);
		Star(30, -0.4f);
		Star(46, -0.4f);
		Icicle(38, 4);
		// The volcano's 4 by 4 trigger covers x 60 to 64 and y -0.4 to 3.6, so its bottom meets
		// the ground's top.
		Volcano(62, 1.6f);
		Fade();
		Music();
	}
}
