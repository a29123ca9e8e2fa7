/*
 * Keeps five smoke sprites around a fireball. Start clones the fireballSmoke1 prefab once and then
 * clones that copy four more times. At most every 0.01 s, Update gives all five a random z
 * rotation and moves only one of them, in turn, to a random point within 0.1 units of the
 * fireball. Each puff stays put until its turn comes round again, so the five form a short trail
 * behind a moving fireball. Touching a Ground-tagged collider or an object named Toggle button
 * parks the fireball at (1000, 1000, -1000) instead of destroying it.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class FireballScript : MonoBehaviour
{
	private float myTimer;

	private int whichSmoke;

	private Transform fireballSmoke2;

	private Transform fireballSmoke3;

	private Transform fireballSmoke4;

	private Transform fireballSmoke5;

	public Transform fireballSmoke1;

	public virtual void Start()
	{
		// The prefab reference is overwritten with its own scene clone, and smokes 2–5 are copies
		// of that clone, so all five are scene objects.
		fireballSmoke1 = Object.Instantiate(fireballSmoke1, transform.position, Quaternion.identity);
		fireballSmoke2 = Object.Instantiate(fireballSmoke1, transform.position, Quaternion.identity);
		fireballSmoke3 = Object.Instantiate(fireballSmoke1, transform.position, Quaternion.identity);
		fireballSmoke4 = Object.Instantiate(fireballSmoke1, transform.position, Quaternion.identity);
		fireballSmoke5 = Object.Instantiate(fireballSmoke1, transform.position, Quaternion.identity);
	}

	public virtual void Update()
	{
		// myTimer starts at 0, so the first frame passes. The check runs once per frame, so at 60
		// fps (about 0.017 s a frame) every frame passes and the puffs cycle once every five
		// frames.
		if (Time.time - myTimer > 0.01f) {
			Quaternion rotationQuaternion = fireballSmoke1.rotation;
			Vector3 euler = rotationQuaternion.eulerAngles;
			euler.z = Random.Range(0f, 360f);
			rotationQuaternion.eulerAngles = euler;
			fireballSmoke1.rotation = rotationQuaternion;
			rotationQuaternion = fireballSmoke2.rotation;
			euler = rotationQuaternion.eulerAngles;
			euler.z = Random.Range(0f, 360f);
			rotationQuaternion.eulerAngles = euler;
			fireballSmoke2.rotation = rotationQuaternion;
			rotationQuaternion = fireballSmoke3.rotation;
			euler = rotationQuaternion.eulerAngles;
			euler.z = Random.Range(0f, 360f);
			rotationQuaternion.eulerAngles = euler;
			fireballSmoke3.rotation = rotationQuaternion;
			rotationQuaternion = fireballSmoke4.rotation;
			euler = rotationQuaternion.eulerAngles;
			euler.z = Random.Range(0f, 360f);
			rotationQuaternion.eulerAngles = euler;
			fireballSmoke4.rotation = rotationQuaternion;
			rotationQuaternion = fireballSmoke5.rotation;
			euler = rotationQuaternion.eulerAngles;
			euler.z = Random.Range(0f, 360f);
			rotationQuaternion.eulerAngles = euler;
			fireballSmoke5.rotation = rotationQuaternion;
			// whichSmoke cycles 0–4, so each puff is moved once every five passes and otherwise
			// only spins in place.
			if (whichSmoke == 0) fireballSmoke1.transform.position = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f), transform.position.z);
			if (whichSmoke == 1) fireballSmoke2.transform.position = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f), transform.position.z);
			if (whichSmoke == 2) fireballSmoke3.transform.position = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f), transform.position.z);
			if (whichSmoke == 3) fireballSmoke4.transform.position = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f), transform.position.z);
			if (whichSmoke == 4) fireballSmoke5.transform.position = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(-0.1f, 0.1f), transform.position.z);
			myTimer = Time.time;
			whichSmoke++;
			if (whichSmoke > 4) whichSmoke = 0;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Update keeps running after this, so the smoke puffs are also placed around the parked
		// position.
		if (other.CompareTag("Ground") || other.name == "Toggle button") transform.position = new Vector3(1000, 1000, -1000);
	}
}
