/*
 * Places this object at the top-right corner of the orthographic view and turns left clicks into
 * actions. A click in the top-right screen region fades to the "ChooseLevel" scene through the
 * shared Fade object. A click on the webPageLink area opens a web page in the way the current
 * platform allows.
 */
using UnityEngine;

public class InfoScript : MonoBehaviour
{
    //variables for finding screens edges
    Vector2 screenSize;
    Vector3 mousePos;
    public Transform webPageLink;
        
    void Start()
    {
        // The visible height in world units is twice the orthographic size, and the width follows
        // from the aspect ratio; size 5 at 16:9 gives 10 by about 17.8. Half of each is the
        // top-right corner only when the camera is centred on the world origin.
        screenSize.y = 2 * Camera.main.orthographicSize;
        screenSize.x = screenSize.y * Camera.main.aspect;
        //moving the object to top right
        transform.position = new Vector2(screenSize.x / 2, screenSize.y / 2);
    }

    /// <summary>
    /// The corner test uses screen pixels and waits 0.4 s after load; on 1920x1080 a click needs x
    /// above 1600 and y above about 831. The link test uses world units from mousePos and has no
    /// delay.
    /// </summary>
    void Update()
    {
        // The key is on the right top corner of the screen
        mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));

        //Makes a smoother fade out even if execution is fast
        if (Time.timeSinceLevelLoad > 0.4f)
            if (Input.GetMouseButtonDown(0))
                if (Input.mousePosition.x > Screen.width - Screen.width / 6)
                    if (Input.mousePosition.y > Screen.height / 1.3f)
                    {
                        //FADEOUT to level selection
                        GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = "ChooseLevel";
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;


                    }

        // The link's hit box is 10.4 units wide and 1.4 tall, centred on webPageLink.
        if (Input.GetMouseButtonDown(0))
            if (mousePos.x > webPageLink.position.x - 5.2f)
                if (mousePos.x < webPageLink.position.x + 5.2f)
                    if (mousePos.y > webPageLink.position.y - 1.4f / 2f)
                        if (mousePos.y < webPageLink.position.y + 1.4f / 2f)
                        {
                            if (GameRulesScript.platform == "WEB")
                                Application.ExternalEval("window.open('http://www.studio.example','_blank')");
                            if (GameRulesScript.platform == "ANDROID")
                                Application.OpenURL("http://www.studio.example");
                        }
    }
}
