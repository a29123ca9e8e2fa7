using System;
using UnityEngine;

[Serializable]
public class SpikeBallCupScript : MonoBehaviour
{	
	// Variables
	Vector2 startPosition;
	float startRotation;
	Transform dragon;
	PlayerScript dragonScript;
	
	// Awake
	void Start ()
	{
		// Set the original position and rotation of the trap
		startPosition = transform.position;
		startRotation = transform.rotation.eulerAngles.z;
		
		// Prepare stuff for the Spike Ball
		if (transform.name == "Spike ball")
		{
			dragon = GameObject.Find("Dragon").transform;
			dragonScript = (PlayerScript) dragon.GetComponent(typeof(PlayerScript));
		}
		
		// Set sounds volume
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100;
	}

	// Update
	void Update ()
	{	
		// Stops movement at the beginning of every level
		if (GameRulesScript.playerHasStarted == false && GameRulesScript.levelHasEnded == false)
		{
			transform.position = startPosition;
			transform.rotation = Quaternion.Euler (0, 0, startRotation);
			transform.GetComponent<Rigidbody2D>().angularVelocity = 0;
			transform.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		}
		
		// Hurts you when you actually hit the ball (because for some reason it's not hurting when directly hit)
		if (transform.name == "Spike ball")
		{
			if (Vector2.Distance (transform.position, dragon.position) < 1.5f) // sqrt((-0.2)² + 1.2²) = 1.2165, so Dragon's head is the closest throughout the hitbox 
				if (dragonScript.IAmHurtTimer == 0) // Deals damage
				{
					if (GameRulesScript.soundsOn == true)
						GetComponent<AudioSource>().Play();
					dragonScript.mouthOpenTimer = Time.time;
					dragonScript.IAmHurtTimer = Time.time;
					dragonScript.health--;
					dragonScript.haveIHurtMyself = true;
				}
		}
		
		// Removes physics bugs
		if (GameRulesScript.levelHasEnded)
			transform.GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	// Makes the rigidbody fly away when it collides with a fireball
	void OnTriggerEnter2D (Collider2D other) 
	{
		// Setup
		if (other.CompareTag("Fireball"))
		{
			if (other.transform.position.x < 800)
				transform.GetComponent<Rigidbody2D>().velocity += (Vector2) ((transform.position - other.transform.position)*10);
			
			other.transform.position = new Vector3 (1000, 1000, -1000);
		}
	}
}
