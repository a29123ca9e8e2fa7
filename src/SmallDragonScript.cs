using System;
using UnityEngine;

[Serializable]
public class SmallDragonScript : MonoBehaviour
{	
	// Variables
	float animTimer;
	int animState;
	SpriteRenderer mySpriteRenderer;
	
	// Adjustable variables
	public Sprite anim1;
	public Sprite anim2;
	
	
	
	public SmallDragonScript ()
	{
		// Initialize public variables
		animState = 1;
	}
	
	// Awake
	void Start ()
	{
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
	}

	// Update
	void Update ()
	{	
		// Animates the dragon
		if (Time.time - animTimer > 0.2f) 
		{
			animState *= -1;
			
			if (animState == -1)
				mySpriteRenderer.sprite = anim1;
			if (animState == 1)
				mySpriteRenderer.sprite = anim2;
			
			animTimer = Time.time;
		}
		
		// Moves in the title screen
		if (Time.timeSinceLevelLoad > 2)
			transform.Translate (5*Time.deltaTime, 0, 0);
	}
}
