/*
 * Spins the object about Z at speed degrees per second on the ChooseLevel scene or during play. On
 * other scenes, while waiting to start, it is held at its initial rotation. After a level ends, it
 * stays at its last angle.
 */
using UnityEngine;

[System.Serializable]
public class RotationScript : MonoBehaviour {

    public int speed = 1000;
    private Vector3 startRotation;

    void Start () 
    {
        startRotation = transform.rotation.eulerAngles;
	}

	void Update ()
    {
        if (Application.loadedLevelName != "ChooseLevel")
        {
            if (GameRulesScript.playerHasStarted == false && GameRulesScript.levelHasEnded == false)
            {
                transform.rotation = Quaternion.Euler(startRotation);
            }
        }
        if (Application.loadedLevelName == "ChooseLevel" || GameRulesScript.playerHasStarted == true)
        {
            transform.Rotate(0, 0, speed * Time.deltaTime);
        }
	}
}
