using System;
using UnityEngine;

[Serializable]
public class SpikeHingeTrapScript : MonoBehaviour
{	
	// Variables
	float startRotation;
	
	// Awake
	void Start ()
	{
		// Set the original rotation of the trap
		startRotation = transform.rotation.eulerAngles.z;
	}

	// Update
	void Update ()
	{	
		// Stops movement at the beginning of every level
		if (GameRulesScript.playerHasStarted == false)
		{
			transform.rotation = Quaternion.Euler (0, 0, startRotation);
			transform.GetComponent<Rigidbody2D>().angularVelocity = 0;
			transform.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		}
	}
	
	// Makes the rigidbody fly away when it collides with a fireball
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag("Fireball"))// Adds flying force to the rigidbody by adding it to it's speed
		{
			if (other.transform.position.x < 800)
				transform.GetComponent<Rigidbody2D>().AddForceAtPosition((transform.position - other.transform.position)*10, other.transform.position);
		
			other.transform.position = new Vector3 (1000, 1000, -1000);
		}
	}
}
