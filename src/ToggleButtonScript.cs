using System;
using UnityEngine;

[Serializable]
public class ToggleButtonScript : MonoBehaviour
{
	// Variables
	SpriteRenderer mySpriteRenderer;
	float cooldownTimer;
	
	// Adjustable variables
	public Sprite buttonUpSprite;
	public Sprite buttonDownSprite;
	public float cooldownTime;
	public Transform affectedMovingPlatform;
	
	
	
	// Awake
	void Start ()
	{
		// My sprite renderer component
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
	}

	// Update
	void Update()
	{
		// Switch between sprites
		if (cooldownTimer > 0)
			mySpriteRenderer.sprite = buttonDownSprite;
		if (cooldownTimer == 0)
			mySpriteRenderer.sprite = buttonUpSprite;
		
		if (cooldownTimer > 0) // If I checked it all the time it is taken another check out of the cooldown when the button has been unpushed without reason
		if (Time.time - cooldownTimer >= cooldownTime)
			cooldownTimer = 0;
		
		// Cooldown and state stops at the start of every level
		if (GameRulesScript.playerHasStarted == false)
			cooldownTimer = 0;
	}
	
	// Activates when a fireball hits
	void OnTriggerEnter2D (Collider2D other) // This is called when the with a fireball
	{
		if (other.CompareTag("Fireball") && cooldownTimer == 0) // Sets the cooldown and the platform's pushed state
		{
			cooldownTimer = Time.time;
			((MovingPlatformScript) affectedMovingPlatform.GetComponent(typeof(MovingPlatformScript))).buttonHasBeenPushed = true;
		}
	}
}
