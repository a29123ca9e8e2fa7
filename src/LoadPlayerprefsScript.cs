/*
 * Copies saved progress and settings from PlayerPrefs into the static fields of GameRulesScript.
 * Awake first writes default volumes and on-flags for missing keys, so the first reads in Update
 * find values. Update then reloads every field on every frame. This keeps GameRulesScript in step
 * with PlayerPrefs while the object is in the scene, and it overwrites any in-memory change that
 * has not been saved.
 */
using UnityEngine;

public class LoadPlayerprefsScript : MonoBehaviour
{
    void Awake()
    {
        //Saves the default volume levels to the player prefs, if they are not saved yet
        if (!PlayerPrefs.HasKey("soundsVolume"))
        {
            // These defaults match the field initialisers in GameRulesScript: sounds at 100 and
            // music at 50, both on.
            GameRulesScript.soundsVolume = 100;
            GameRulesScript.soundsOn = true;
            PlayerPrefs.SetFloat("soundsVolume",100);
            PlayerPrefs.SetString("soundsOn", "true");
        }
        if (!PlayerPrefs.HasKey("musicVolume"))
        {
            GameRulesScript.musicVolume = 50;
            GameRulesScript.musicOn = true;
            PlayerPrefs.SetFloat("musicVolume", 50);
            PlayerPrefs.SetString("musicOn", "true");
        }

    }

    void Start()
    {

    }

    void Update()
    {
        //Loads the saved progress and settings from the player prefs
        GameRulesScript.selectedWorldNumber = 1;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads 0. World 1 and
        // the world count are raised to at least 1 so the first level and world stay open. Worlds
        // 2 and 3 and lastLevelsUnlocked may stay 0.
        GameRulesScript.world1LevelsUnlocked = PlayerPrefs.GetInt("world1LevelsUnlocked");
        if (GameRulesScript.world1LevelsUnlocked < 1)
            GameRulesScript.world1LevelsUnlocked = 1;
        GameRulesScript.world2LevelsUnlocked = PlayerPrefs.GetInt("world2LevelsUnlocked");
        GameRulesScript.world3LevelsUnlocked = PlayerPrefs.GetInt("world3LevelsUnlocked");
        GameRulesScript.worldsUnlocked = PlayerPrefs.GetInt("worldsUnlocked");
        if (GameRulesScript.worldsUnlocked < 1)
            GameRulesScript.worldsUnlocked = 1;
        GameRulesScript.lastLevelsUnlocked = PlayerPrefs.GetInt("lastLevelsUnlocked");
        GameRulesScript.soundsVolume = PlayerPrefs.GetFloat("soundsVolume");
        GameRulesScript.musicVolume = PlayerPrefs.GetFloat("musicVolume");
        // Flags are stored as strings, and only the exact text "true" turns one on; any other
        // value, including a missing key, reads as off.
        if (PlayerPrefs.GetString("musicOn") == "true")
            GameRulesScript.musicOn = true;
        else
            GameRulesScript.musicOn = false;
        if (PlayerPrefs.GetString("soundsOn") == "true")
            GameRulesScript.soundsOn = true;
        else
            GameRulesScript.soundsOn = false;
        // These are the same defaults as in Awake, restored here if the volume keys are removed
        // after Awake ran.
        if (!PlayerPrefs.HasKey("soundsVolume"))
        {
            GameRulesScript.soundsVolume = 100;
            GameRulesScript.soundsOn = true;
            PlayerPrefs.SetFloat("soundsVolume", 100);
            PlayerPrefs.SetString("soundsOn", "true");
        }
        if (!PlayerPrefs.HasKey("musicVolume"))
        {
            GameRulesScript.musicVolume = 50;
            GameRulesScript.musicOn = true;
            PlayerPrefs.SetFloat("musicVolume", 50);
            PlayerPrefs.SetString("musicOn", "true");
        }
        if (PlayerPrefs.GetString("Outro shown") == "true")
            GameRulesScript.outroShown = true;
        else
            GameRulesScript.outroShown = false;
        if (PlayerPrefs.GetString("CameraBobbing") == "true")
            GameRulesScript.cameraBobbing = true;
        else
            GameRulesScript.cameraBobbing = false;
    }
}
