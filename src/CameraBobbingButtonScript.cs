/*
 * A settings button that toggles camera bobbing when clicked, saves the choice to PlayerPrefs as
 * the string "true" or "false", and shows the state by swapping sprites. While bobbing is on, the
 * button itself sways with the same rocking motion the camera uses. Nothing responds while its
 * renderer is disabled. A press that began while it was hidden must be released before a click
 * counts.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraBobbingButtonScript : MonoBehaviour
{
	private float rotateCameraZSpeed;

	private int rotateCameraZDir;

	private SpriteRenderer mySpriteRenderer;

	private Vector3 mousePos;

	private bool mouseButtonHasBeenUp;

	public Sprite bobbingOnSprite;

	public Sprite bobbingOffSprite;

	public CameraBobbingButtonScript()
	{
		rotateCameraZDir = 1;
		mouseButtonHasBeenUp = true;
	}

	public virtual void Start()
	{
		mySpriteRenderer =  (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Update()
	{
		if (!mySpriteRenderer.GetComponent<Renderer>().enabled && Input.GetMouseButton(0)) mouseButtonHasBeenUp = false;
		if (mySpriteRenderer.GetComponent<Renderer>().enabled && Input.GetMouseButtonUp(0)) mouseButtonHasBeenUp = true;
		if (mySpriteRenderer.GetComponent<Renderer>().enabled) {
			if (Input.GetMouseButtonDown(0) && mouseButtonHasBeenUp) {
				mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
				// The hit box is a square two units wide centred on the button; a click exactly on
				// an edge is rejected.
				if (!(mousePos.x <= transform.position.x - 1)) if (!(mousePos.x >= transform.position.x + 1)) if (!(mousePos.y <= transform.position.y - 1)) if (!(mousePos.y >= transform.position.y + 1)) {
					if (GameRulesScript.cameraBobbing) {
						GameRulesScript.cameraBobbing = false;
						PlayerPrefs.SetString("CameraBobbing", "false");
					} else {
						GameRulesScript.cameraBobbing = true;
						PlayerPrefs.SetString("CameraBobbing", "true");
					}
				}
			}
			Quaternion rotationQuaternion;
			Vector3 euler;
			if (!GameRulesScript.cameraBobbing) {
				mySpriteRenderer.sprite = bobbingOffSprite;
				// Turning bobbing off levels the button at once.
				rotationQuaternion = transform.rotation;
				euler = rotationQuaternion.eulerAngles;
				euler.z = 0;
				rotationQuaternion.eulerAngles = euler;
				transform.rotation = rotationQuaternion;
			}
			if (GameRulesScript.cameraBobbing) {
				mySpriteRenderer.sprite = bobbingOnSprite;
				// The speed ramps at 10 degrees per second per second in the current direction.
				// Direction flips once the angle passes 1.5 degrees (between 1.5 and 89) or falls
				// below 358.5 (between 300 and 358.5). The speed then decays and the swing
				// reverses. From level with speed 0, it crosses 1.5 degrees after about 0.55 s at
				// about 5.5 deg/s and coasts to about 3 degrees before turning back.
				transform.Rotate(0, 0, rotateCameraZSpeed * Time.deltaTime);
				if (rotateCameraZDir == 1) rotateCameraZSpeed += 10 * Time.deltaTime;
				if (rotateCameraZDir == -1) rotateCameraZSpeed -= 10 * Time.deltaTime;
				if (rotateCameraZDir == 1) if (!(transform.rotation.eulerAngles.z <= 1.5f)) if (!(transform.rotation.eulerAngles.z >= 89)) rotateCameraZDir *= -1;
				if (rotateCameraZDir == -1) if (!(transform.rotation.eulerAngles.z >= 358.5f)) if (!(transform.rotation.eulerAngles.z <= 300)) rotateCameraZDir *= -1;
				if (!(rotateCameraZSpeed >= -10)) rotateCameraZSpeed = -10;
				if (!(rotateCameraZSpeed <= 10)) rotateCameraZSpeed = 10;
				// Hard limits: an angle that slips into 300–350 is snapped to 350, and one in
				// 10–90 is snapped to 3, keeping the sway within ten degrees of level.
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
		}
	}
}
