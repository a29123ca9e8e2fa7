using System;
using UnityEngine;

[Serializable]
public class SnakeBackScript : MonoBehaviour
{
	// Variables
	SpriteRenderer mySpriteRenderer;
	Vector4 myOriginalColor;
	
	// Adjustable Variables
	public int myHealth;
	
	// Awake
	void Start ()
	{
		// My sprite renderer component
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		myOriginalColor = mySpriteRenderer.color;
		
		// I set all snake backs and the snake's health to 1 and not 0 because the dying event is checked when a snake back's health becomes 0 and not 1, so I could get one 0 more than required
		myHealth = 1;
	}

	// Update
	void Update ()
	{	
		// Resets snake back health to 1
		if (GameRulesScript.playerHasStarted == false)
		{
			myHealth = 1;
			mySpriteRenderer.color = myOriginalColor;
		}
	}
	
	// Hit by fireball
	void OnTriggerEnter2D (Collider2D other) 
	{
		// Hit by fireball
		if (other.CompareTag("Fireball"))
		{
			myHealth--;
			if (myHealth == 0)
			{
				((SnakeMoveScript) GameObject.Find("Snake").GetComponent(typeof(SnakeMoveScript))).myHealth--;
				if (GameRulesScript.soundsOn == true)
					((AudioSource) GameObject.Find("Snake").GetComponent(typeof(AudioSource))).Play();
			}
			mySpriteRenderer.color = new Vector4 (0, 0, 0, 1);
			
			other.transform.position = new Vector3 (1000, 1000, -1000);
		}
	}
}
