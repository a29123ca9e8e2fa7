using UnityEngine;

public class InstructionsScript : MonoBehaviour {
    //variable for the WEB instructions
    public Transform WEBinstructions;
    //variable for the ANDROID instructions
    public Transform ANDROIDinstructions;

    void Awake()
    {
        //Instruction images get switched to correct ones for the platform
        if (GameRulesScript.platform == "WEB")
            ANDROIDinstructions.position = new Vector3 (ANDROIDinstructions.position.x, 100, ANDROIDinstructions.position.z);
        else
            WEBinstructions.position = new Vector3(WEBinstructions.position.x, 100, WEBinstructions.position.z);
    }

    void Start()
    {

    }

    void Update()
    {

        if (Time.timeSinceLevelLoad > 0.4f)
            //When any key gets pressed, does a fade to start the game, needs a delay for a smoother fade.
            if (Input.anyKeyDown)
            {
                //FADEOUT to the selected level
                GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = GameRulesScript.selectedLevelName;
                GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
                GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;
            }
        
        //Escape key, only works on Android
        if (Input.GetKeyDown(KeyCode.Escape))
            if (GameRulesScript.platform == "ANDROID")
                Application.Quit();
    }
}
