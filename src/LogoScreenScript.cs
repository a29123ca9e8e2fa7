using UnityEngine;

public class LogoScreenScript : MonoBehaviour {

	void Start () {
	
	}	
	void Update () {
        //Does a fade to the level selection, makes a smooth fade out of the logo and lets the other screen load in.
        if (Time.timeSinceLevelLoad > 2.2f || Input.GetMouseButtonUp(0) && Time.timeSinceLevelLoad > 0.5f)
        {
            //FADEOUT to level selection
            GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = "ChooseLevel";
            GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
            GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;
        }
            //Escape key, only works on Android
        if (Input.GetKeyDown(KeyCode.Escape))
            if (GameRulesScript.platform == "ANDROID")
                Application.Quit();
    }
}
