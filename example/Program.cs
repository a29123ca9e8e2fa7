using System;
using System.IO;
using UnityEngine;

// Plays the first level with a fixed, scripted input at 60 frames a second and prints what happens.
// Progress is kept in example/playerprefs.txt, next to this project, from one run to the next.
string folder = File.Exists("Example.csproj") ? "." : "example";
PlayerPrefs.UseFile(Path.Combine(folder, "playerprefs.txt"));
Console.WriteLine("Medals saved before this run: " + Medals());

// The level selection would have set these before starting World1Level1.
GameRulesScript.selectedWorldNumber = 1;
GameRulesScript.selectedLevelNumber = 1;
GameRulesScript.selectedLevelName = "World1Level1";
GameRulesScript.levelsUnlocked = GameRulesScript.world1LevelsUnlocked;
Host.scenes["World1Level1"] = World1Level1.Build;
Host.LoadLevel("World1Level1");

// Keys held from, to (seconds after the level's start). The first press of "left" starts the dragon;
// "left" turns its nose up and, released, it turns down by itself: the dragon skims the ground to the
// volcano. "x" breathes fire.
(string key, float from, float to)[] schedule =
{
	("left", 0.5f, 0.7f), ("left", 1.0f, 1.1f), ("left", 1.3f, 1.5f), ("left", 1.8f, 2.0f),
	("left", 2.3f, 2.5f), ("left", 2.7f, 2.8f), ("left", 3.0f, 3.2f), ("left", 3.6f, 3.9f),
	("left", 4.2f, 4.3f), ("left", 4.5f, 4.7f), ("left", 5.0f, 5.2f), ("left", 5.4f, 5.5f),
	("left", 5.7f, 5.9f), ("left", 6.3f, 6.6f), ("left", 6.9f, 7.0f), ("left", 7.2f, 7.4f),
	("x", 2.0f, 2.4f),
};

for (int frame = 0; frame < 60 * 20 && Application.loadedLevelName == "World1Level1"; frame++)
{
	foreach (string key in new[] { "left", "x" })
		Input.SetKey(key, Array.Exists(schedule, press => press.key == key && press.from <= frame / 60f && frame / 60f < press.to));
	Host.Frame();
	if ((frame + 1) % 30 == 0 && Application.loadedLevelName == "World1Level1")
	{
		Transform dragon = GameObject.Find("Dragon").transform;
		TimeScript time = GameObject.Find("Colon").GetComponent<TimeScript>();
		int starsLeft = Array.FindAll(GameObject.FindGameObjectsWithTag("Star"), star => star.GetComponent<Renderer>().enabled).Length;
		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		Console.WriteLine($"{Time.time,5:F2}s  dragon ({dragon.position.x,6:F2}, {dragon.position.y,5:F2}) heading {dragon.rotation.eulerAngles.z,5:F1}"
			+ $"  health {dragon.GetComponent<PlayerScript>().health}  time {time.time1Number}{time.time2Number}:{time.time3Number}{time.time4Number}"
			+ $"  stars left {starsLeft}  music {music.clip.name}{(music.isPlaying ? "" : " (stopped)")}");
	}
}

Console.WriteLine($"{Time.time:F2}s  level loaded: {Application.loadedLevelName}");
Console.WriteLine("Medals saved for World1Level1: " + Medals());
Console.WriteLine($"Levels unlocked in world 1: {GameRulesScript.world1LevelsUnlocked} (GameRulesScript.world1LevelsUnlocked and levelsUnlocked = {GameRulesScript.levelsUnlocked};"
	+ " the level selection saves them, and this example has no level selection, so they are not saved)");

static string Medals()
{
	string medals = (PlayerPrefs.GetString("World1Level1 Have I hurt myself") == "false" ? " heart (not hurt)" : "")
		+ (PlayerPrefs.GetString("World1Level1 Collected all the stars") == "true" ? " star (all stars)" : "")
		+ (PlayerPrefs.GetString("World1Level1 Done in time") == "true" ? " clock (in time)" : "");
	return medals == "" ? "none" : medals.Trim().Replace(") ", "), ");
}
