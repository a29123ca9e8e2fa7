/*
 * Sets shared per-session state and drives the main camera. Awake records the platform and picks a
 * random ground colour for the selected world. Start finds the object named Dragon, and each frame
 * the camera is placed over it. Before play starts the camera is kept level. During play it either
 * sways with a bounded rocking motion when bobbing is on, or spins steadily at 50 degrees per
 * second when cameraRotating is set, which blocks the sway.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class CameraScript : MonoBehaviour
{
	private Transform whoToFollow;

	private float rotateCameraZSpeed;

	private int rotateCameraZDir;

	public CameraScript()
	{
		rotateCameraZDir = 1;
	}

	public virtual void Awake()
	{
		if (Application.platform == RuntimePlatform.Android) GameRulesScript.platform = "ANDROID"; else GameRulesScript.platform = "WEB";
		// Worlds 1 and 3 draw each channel from 0.15–1. If the channel sum is under 1.2, the
		// colour is redrawn with a floor of 0.2, then 0.3, and the second redraw is kept whatever
		// its sum. For example, (0.2, 0.3, 0.4) sums to 0.9 and is redrawn. This runs in Awake, so
		// the colour is set before BigGroundColorScript reads it in Start.
		if (GameRulesScript.selectedWorldNumber == 1 || GameRulesScript.selectedWorldNumber == 3) GameRulesScript.groundColor = new Vector4(Random.Range(0.15f, 1f), Random.Range(0.15f, 1f), Random.Range(0.15f, 1f), 1);
		if (GameRulesScript.selectedWorldNumber == 1 && GameRulesScript.groundColor.x + GameRulesScript.groundColor.y + GameRulesScript.groundColor.z < 1.2f || GameRulesScript.selectedWorldNumber == 3 && !(GameRulesScript.groundColor.x + GameRulesScript.groundColor.y + GameRulesScript.groundColor.z >= 1.2f)) GameRulesScript.groundColor = new Vector4(Random.Range(0.2f, 1f), Random.Range(0.2f, 1f), Random.Range(0.2f, 1f), 1);
		if (GameRulesScript.selectedWorldNumber == 1 && GameRulesScript.groundColor.x + GameRulesScript.groundColor.y + GameRulesScript.groundColor.z < 1.2f || GameRulesScript.selectedWorldNumber == 3 && !(GameRulesScript.groundColor.x + GameRulesScript.groundColor.y + GameRulesScript.groundColor.z >= 1.2f)) GameRulesScript.groundColor = new Vector4(Random.Range(0.3f, 1f), Random.Range(0.3f, 1f), Random.Range(0.3f, 1f), 1);
		if (GameRulesScript.selectedWorldNumber == 2) {
			// Integer Random.Range excludes the upper bound, so whichColor is 0–3; 3 matches no
			// case and leaves plain white.
			int whichColor = Random.Range(0, 4);
			GameRulesScript.groundColor = new Vector4(1, 1, 1, 1);
			if (whichColor == 0) GameRulesScript.groundColor = new Vector4(0.35f, 1, 0.95f, 1);
			if (whichColor == 1) GameRulesScript.groundColor = new Vector4(0.55f, 1, 0.65f, 1);
			if (whichColor == 2) GameRulesScript.groundColor = new Vector4(0.05f, 0.7f, 0.97f, 1);
		}
	}

	public virtual void Start()
	{
		whoToFollow = GameObject.Find("Dragon").transform;
	}

	public virtual void Update()
	{
		// Only x and y follow the dragon; z is held at -10 instead of being copied.
		transform.position = new Vector3(whoToFollow.position.x, whoToFollow.position.y, -10);
		Quaternion rotationQuaternion;
		Vector3 euler;
		// Before the first input the camera is levelled every frame; after the level ends its
		// rotation is left as it is.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded) {
			rotationQuaternion = transform.rotation;
			euler = rotationQuaternion.eulerAngles;
			euler.z = 0;
			rotationQuaternion.eulerAngles = euler;
			transform.rotation = rotationQuaternion;
		}
		if (GameRulesScript.cameraBobbing && GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded && !GameRulesScript.cameraRotating) {
			transform.Rotate(0, 0, rotateCameraZSpeed * Time.deltaTime);
			if (rotateCameraZDir == 1) rotateCameraZSpeed += 10 * Time.deltaTime;
			if (rotateCameraZDir == -1) rotateCameraZSpeed -= 10 * Time.deltaTime;
			// This is the same sway as the bobbing button, but it reverses at 1 and 359 degrees
			// instead of 1.5 and 358.5. Speed is clamped to ±10 deg/s, and the snaps below keep
			// the angle within about ten degrees of level.
			if (rotateCameraZDir == 1) if (!(transform.rotation.eulerAngles.z <= 1)) if (!(transform.rotation.eulerAngles.z >= 89)) rotateCameraZDir *= -1;
			if (rotateCameraZDir == -1) if (!(transform.rotation.eulerAngles.z >= 359)) if (!(transform.rotation.eulerAngles.z <= 300)) rotateCameraZDir *= -1;
			if (!(rotateCameraZSpeed >= -10)) rotateCameraZSpeed = -10;
			if (!(rotateCameraZSpeed <= 10)) rotateCameraZSpeed = 10;
			if (!(transform.rotation.eulerAngles.z >= 350)) if (!(transform.rotation.eulerAngles.z <= 300)) {
				rotationQuaternion = transform.rotation;
				euler = rotationQuaternion.eulerAngles;
				euler.z = 350;
				rotationQuaternion.eulerAngles = euler;
				transform.rotation = rotationQuaternion;
			}
			if (!(transform.rotation.eulerAngles.z <= 10)) if (!(transform.rotation.eulerAngles.z >= 90)) {
				rotationQuaternion = transform.rotation;
				euler = rotationQuaternion.eulerAngles;
				euler.z = 3;
				rotationQuaternion.eulerAngles = euler;
				transform.rotation = rotationQuaternion;
			}
		}
		// This spin has no bound; it runs only while the sway branch above is skipped.
		if (GameRulesScript.cameraRotating && GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded) transform.Rotate(0, 0, 50 * Time.deltaTime);
	}
}
