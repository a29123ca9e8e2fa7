using UnityEngine;

public class HowToPlayScript : MonoBehaviour
{
    public Sprite flySprite;
    public Sprite fireSprite;

    void Start()
    {
        //Changes the help screens keys to the right one, tap and flaps wings. (Android version)
        if (transform.name == "Fly button" && GameRulesScript.platform == "ANDROID")
            GetComponent<SpriteRenderer>().sprite = flySprite;
        if (transform.name == "Fire button" && GameRulesScript.platform == "ANDROID")
            GetComponent<SpriteRenderer>().sprite = fireSprite;
    }
    void Update()
    {

    }
}
