using System;
using UnityEngine;

[Serializable]
public class StarScript : MonoBehaviour
{
	// Variables
	SpriteRenderer mySpriteRenderer;
	float animationTimer;
	int animationState;
	
	// Adjustable Variables
	public Sprite[] starSprites;
	
	// Awake
	void Start ()
	{
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		
		// Animates stars at different pace so they are not syncronized
		animationState = UnityEngine.Random.Range (0,8); // (includes min value, excludes max value) so 0 to 7, so it starts animating in different moments
		animationTimer = Time.time + UnityEngine.Random.Range (-0.5f, 0.5f);
		
		// Star collection sound (I already take off the star volume up here)
		GetComponent<AudioSource>().volume = (GameRulesScript.soundsVolume/100)/1.2f;
	}

	// Update
	void Update ()
	{	
		// Shows all the stars in the level when it starts
		if (GameRulesScript.playerHasStarted == false && GameRulesScript.levelHasEnded == false)
			mySpriteRenderer.GetComponent<Renderer>().enabled = true;
		
		// Animates stars
		if (Time.time - animationTimer > 0.07f)
		{
			animationState++;
			animationTimer = Time.time;
		}
		if (animationState == 5) // Dirty trick to always start animation from the left star, but stopping at the right star too
			transform.localScale = new Vector3 (-5, transform.localScale.y, transform.localScale.z);
		if (animationState == 0)
			transform.localScale = new Vector3 (5, transform.localScale.y, transform.localScale.z);
		if (animationState < 5)
			mySpriteRenderer.sprite = starSprites[animationState];
		if (animationState == 5)
			mySpriteRenderer.sprite = starSprites[3];
		if (animationState == 6)
			mySpriteRenderer.sprite = starSprites[2];
		if (animationState == 7)
			mySpriteRenderer.sprite = starSprites[1];
		if (animationState == 8)
			animationState = 0;
	}
	
	// Activates when the Dragon hits the star
	void OnTriggerEnter2D (Collider2D other) // This is called when the player hits this object
	{
		if ((other.name == "Dragon" && mySpriteRenderer.GetComponent<Renderer>().enabled) || (other.name == "Dragon head collider" && mySpriteRenderer.GetComponent<Renderer>().enabled)) // Obviously the player's head hitbox and the star are in contact
		{
			mySpriteRenderer.GetComponent<Renderer>().enabled = false;
			if (GameRulesScript.soundsOn == true)
			{
				GetComponent<AudioSource>().pitch = 1 + UnityEngine.Random.Range (-0.1f, 0.1f);
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
