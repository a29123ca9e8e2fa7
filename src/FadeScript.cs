/*
 * Moves a screen-covering wipe diagonally across the view to fade a scene in and, once fadeOut is
 * set, out before loading a scene. Awake puts it at the bottom-right, rotated 135 degrees, so
 * motion along local x runs up and to the left. Fade-in slides it off the top and hides it.
 * Fade-out brings it back at the top-left and slides it down until its y passes the bottom edge.
 * The scene then loaded is loadLevelName, except that the first fade to a non-menu scene goes to
 * Intro instead.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeScript : MonoBehaviour
{
	private int mySpeed;

	private Vector2 screenSize;

	private float screenCorner;

	public bool fadeIn;

	public bool fadeOut;

	public string loadLevelName;

	public bool playStartLevelSound;

	public FadeScript()
	{
		mySpeed = 85;
		fadeIn = true;
		loadLevelName = "ChooseLevel";
	}

	public virtual void Awake()
	{
		// screenCorner is half the view width and is used for both the x and y offsets. For
		// example, orthographicSize 5 at aspect 1.6 gives a 16 by 10 view, and both offsets are 8.
		screenSize.y = 2 * Camera.main.orthographicSize;
		screenSize.x = screenSize.y * Camera.main.aspect;
		screenCorner = screenSize.x / 2;
		transform.position = new Vector3(Camera.main.transform.position.x + screenCorner, Camera.main.transform.position.y - screenCorner, 0);
		Quaternion rotationQuaternion = transform.rotation;
		rotationQuaternion.eulerAngles = new Vector3(0, 0, 135);
		transform.rotation = rotationQuaternion;
	}

	public virtual void Start()
	{
		// soundsVolume is divided by 100 to set this AudioSource's volume.
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
	}

	public virtual void Update()
	{
		if (fadeIn) if (!(transform.position.y >= Camera.main.transform.position.y + screenCorner)) transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);
		if (fadeOut) if (!(transform.position.y <= Camera.main.transform.position.y - screenCorner)) transform.Translate(-mySpeed * Time.deltaTime, 0, 0, Space.Self);
		if (fadeIn) if (!(transform.position.y < Camera.main.transform.position.y + screenCorner)) {
			GetComponent<Renderer>().enabled = false;
			fadeIn = false;
		}
		// A hidden renderer marks a finished fade-in. The first fadeOut frame after that shows the
		// wipe again and moves it to the top-left corner.
		if (fadeOut && !transform.GetComponent<Renderer>().enabled) {
			GetComponent<Renderer>().enabled = true;
			transform.position = new Vector3(Camera.main.transform.position.x - screenCorner, Camera.main.transform.position.y + screenCorner, 0);
		}
		// Once the wipe is past the bottom edge, loadLevelName is loaded if it is one of the four
		// menu scenes or if instructions were already shown.
		if (fadeOut && (!(transform.position.y > Camera.main.transform.position.y - screenCorner) && PlayerPrefs.GetInt("HaveInstructionsBeenShown") == 1) || (loadLevelName == "ChooseLevel" && fadeOut && transform.position.y <= Camera.main.transform.position.y - screenCorner || (loadLevelName == "Instructions" && fadeOut && transform.position.y <= Camera.main.transform.position.y - screenCorner || (loadLevelName == "Options" && fadeOut && transform.position.y <= Camera.main.transform.position.y - screenCorner || loadLevelName == "InfoScreen" && fadeOut && !(transform.position.y > Camera.main.transform.position.y - screenCorner))))) Application.LoadLevel(loadLevelName);
		// Otherwise the first such fade goes to Intro and stores HaveInstructionsBeenShown = 1, so
		// later fades load loadLevelName directly.
		if (fadeOut) if (!(transform.position.y > Camera.main.transform.position.y - screenCorner) && PlayerPrefs.GetInt("HaveInstructionsBeenShown") != 1 && loadLevelName != "ChooseLevel" && loadLevelName != "Instructions" && loadLevelName != "Options" && loadLevelName != "InfoScreen") {
			PlayerPrefs.SetInt("HaveInstructionsBeenShown", 1);
			Application.LoadLevel("Intro");
		}
		// This is a one-shot flag, cleared before playing so each request starts the sound once,
		// and only when soundsOn is set.
		if (playStartLevelSound) {
			playStartLevelSound = false;
			if (GameRulesScript.soundsOn) GetComponent<AudioSource>().Play();
		}
	}
}
