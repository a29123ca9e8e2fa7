using System;
using UnityEngine;

[Serializable]
public class WindScript : MonoBehaviour
{	
	// Awake
	void Start ()
	{
		transform.GetComponent<Renderer>().sortingLayerName = "Under water"; // With this, the sprite is always under the gameobjects
		GetComponent<AudioSource>().volume = (GameRulesScript.soundsVolume/100)/1.5f;
	}

	// Update
	void Update ()
	{		
		
	}
	
	// Blows wind away and reduces gravity by checking all colliders inside the given collider
	void OnTriggerStay2D(Collider2D other) 
	{
		// Applies only if the name of the other is the Dragon
		if (other.name == "Dragon")
		{
			if (transform.rotation.eulerAngles.z < 270 || transform.rotation.eulerAngles.z > 270) // Reduces gravity if the wind is not going down (while the Dragon is jumping only)
				other.GetComponent<Rigidbody2D>().gravityScale = 0;
			
			other.GetComponent<Rigidbody2D>().AddForce (transform.right*12500*Time.deltaTime);
		}
	}
	
	// Plays wind blowing sound when the player is near
	void OnTriggerEnter2D(Collider2D other) 
	{
		if ((other.name == "Dragon" && !GetComponent<AudioSource>().isPlaying && GameRulesScript.soundsOn == true) 
			|| (other.name == "Dragon head collider" && !GetComponent<AudioSource>().isPlaying && GameRulesScript.soundsOn == true)) // Super low quality condition that adds one more sound in the worst case scenario (when the dragon stops moving in the middle of the trigger area and the head collider isn't looking for the condition but the other is looking but isn't working for it)
			GetComponent<AudioSource>().Play();
	}
}
