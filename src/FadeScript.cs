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
		screenSize.y = 2 * Camera.main.orthographicSize;
		screenSize.x = screenSize.y * Camera.main.aspect;
		screenCorner = screenSize.x / 2;
		((Component)this).transform.position = new Vector3(((Component)Camera.main).transform.position.x + screenCorner, ((Component)Camera.main).transform.position.y - screenCorner, 0);
		Vector3 euler = new Vector3(0, 0, 135);
		Quaternion rotationQuaternion = ((Component)this).transform.rotation;
		Vector3 ignored0p = rotationQuaternion.eulerAngles = euler;
		Quaternion ignored1p = ((Component)this).transform.rotation = rotationQuaternion;
	}

	public virtual void Start()
	{
		if ((bool) ((Component)this).GetComponent<AudioSource>()) ((Component)this).GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
	}

	public virtual void Update()
	{
		if (fadeIn) if (!(((Component)this).transform.position.y >= ((Component)Camera.main).transform.position.y + screenCorner)) ((Component)this).transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);
		if (fadeOut) if (!(((Component)this).transform.position.y <= ((Component)Camera.main).transform.position.y - screenCorner)) ((Component)this).transform.Translate(-mySpeed * Time.deltaTime, 0, 0, Space.Self);
		if (fadeIn) if (!(((Component)this).transform.position.y < ((Component)Camera.main).transform.position.y + screenCorner)) {
			((Component)this).GetComponent<Renderer>().enabled = false;
			fadeIn = false;
		}
		if (fadeOut && !((Component)((Component)this).transform).GetComponent<Renderer>().enabled) {
			((Component)this).GetComponent<Renderer>().enabled = true;
			((Component)this).transform.position = new Vector3(((Component)Camera.main).transform.position.x - screenCorner, ((Component)Camera.main).transform.position.y + screenCorner, 0);
		}
		if (fadeOut && (!(((Component)this).transform.position.y > ((Component)Camera.main).transform.position.y - screenCorner) && PlayerPrefs.GetInt("HaveInstructionsBeenShown") == 1) || (loadLevelName == "ChooseLevel" && fadeOut && ((Component)this).transform.position.y <= ((Component)Camera.main).transform.position.y - screenCorner || (loadLevelName == "Instructions" && fadeOut && ((Component)this).transform.position.y <= ((Component)Camera.main).transform.position.y - screenCorner || (loadLevelName == "Options" && fadeOut && ((Component)this).transform.position.y <= ((Component)Camera.main).transform.position.y - screenCorner || loadLevelName == "InfoScreen" && fadeOut && !(((Component)this).transform.position.y > ((Component)Camera.main).transform.position.y - screenCorner))))) Application.LoadLevel(loadLevelName);
		if (fadeOut) if (!(((Component)this).transform.position.y > ((Component)Camera.main).transform.position.y - screenCorner) && PlayerPrefs.GetInt("HaveInstructionsBeenShown") != 1 && loadLevelName != "ChooseLevel" && loadLevelName != "Instructions" && loadLevelName != "Options" && loadLevelName != "InfoScreen") {
			PlayerPrefs.SetInt("HaveInstructionsBeenShown", 1);
			Application.LoadLevel("Intro");
		}
		if (playStartLevelSound) {
			playStartLevelSound = false;
			if (GameRulesScript.soundsOn) ((Component)this).GetComponent<AudioSource>().Play();
		}
	}
}
