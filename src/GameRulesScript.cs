using UnityEngine;

public class GameRulesScript : MonoBehaviour
{
    //--VARIABLES THAT NEED TO STAY BETWEEN THE LEVELS, DO NOT DESTROY ON LOAD!--
    static public bool soundsOn = true;
    static public bool musicOn = true;
    static public float soundsVolume = 100.0f;
    static public float musicVolume = 50.0f;
    static public int selectedLevelNumber = 1;
    static public string selectedLevelName = "World1Level1";
    static public int selectedWorldNumber = 1;
    static public int levelsUnlocked = 1;
    static public int world1LevelsUnlocked = 1;
    static public int world2LevelsUnlocked = 0;
    static public int world3LevelsUnlocked = 0;
    static public int worldsUnlocked = 1;
    static public int lastLevelsUnlocked = 0;
    static public string platform = "NOTHING";
    static public bool startUpLogosShown = false;
    static public int howManyMedals = 0;
    static public bool heartMedalGetShown = true;
    static public bool starMedalGetShown = true;
    static public bool clockMedalGetShown = true;

    //--NORMAL VARIABLES THAT DO NOT NEED TO STAY BETWEEN THE LEVELS--

    //Does player control start with the first key press
    static public bool playerHasStarted = false;
    //Color of ground, color is set in dragon script
	static public Vector4 groundColor;
    //Variables coming from counter script
    static public bool levelHasEnded = false;
    static public bool levelFinished = false;
    static public bool outroShown = false;
    //Does camera really bob, after reloading
	static public bool cameraBobbing = false;
	static public bool cameraRotating = false;
	void Start()
	{

    }

    void Update()
    {

    }
}
