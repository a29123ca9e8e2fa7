using System;
using UnityEngine;

[Serializable]
public class WaterScript : MonoBehaviour
{	
	// Awake
	void Start ()
	{
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100;
	}

	// Update
	void Update ()
	{
	}
	
	// Plays water hit sound when the player's head area triggers it
	void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.name == "Dragon head collider" && GameRulesScript.soundsOn == true)
			GetComponent<AudioSource>().Play();
	}
}
