using System;
using UnityEngine;

[Serializable]
public class TimeScript : MonoBehaviour
{
	// More effective than finding these objects in the whole game
	SpriteRenderer time1;
	SpriteRenderer time2;
	SpriteRenderer time3;
	SpriteRenderer time4;
	
	// Variables
	float myTimer;
	SpriteRenderer mySpriteRenderer;
	bool runOutOfTimeSoundPlayed;
	
	// Adjustable variables
	public int time1Number;
	public int time2Number;
	public int time3Number;
	public int time4Number;
	public Sprite[] numberSprites;
    
	// Awake (for some reason Awake kills the 'Time' component)
	void Start()
	{
		// Assign the children objects to variables
		time1 = (SpriteRenderer) GameObject.Find("Time1").GetComponent(typeof(SpriteRenderer));
		time2 = (SpriteRenderer) GameObject.Find("Time2").GetComponent(typeof(SpriteRenderer));
		time3 = (SpriteRenderer) GameObject.Find("Time3").GetComponent(typeof(SpriteRenderer));
		time4 = (SpriteRenderer) GameObject.Find("Time4").GetComponent(typeof(SpriteRenderer));
		
		// My sprite renderer component
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		
		// Time out sound
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100;
	}

	// Update
	void Update ()
	{
		// Detects the time number that's written and gets the corresponding number sprite
		time1.sprite = numberSprites[time1Number];
		time2.sprite = numberSprites[time2Number];
		time3.sprite = numberSprites[time3Number];
		time4.sprite = numberSprites[time4Number];
		
		// The time runs down when the player moves around
		if (GameRulesScript.playerHasStarted == true)
		if (time1Number > 0 || time2Number > 0 || time3Number > 0 || time4Number > 0)
		{
			if (Time.time - myTimer >= 0.01f)
			{
				myTimer = Time.time;
				time4Number--;
			}
			
			if (time4Number < 0)
			{
				time3Number--;
				time4Number = 9;
			}
			if (time3Number < 0)
			{
				time2Number--;
				time3Number = 9;
			}
			if (time2Number < 0)
			{
				time1Number--;
				time2Number = 9;
			}
		}
		
		// Plays the time running out sound
		if (time1Number == 0 && time2Number == 0 && time3Number == 0 && time4Number == 0 && runOutOfTimeSoundPlayed == false && GameRulesScript.playerHasStarted == true)
		{
			runOutOfTimeSoundPlayed = true;
			if (GameRulesScript.soundsOn == true)
				GetComponent<AudioSource>().Play();
		}
		
		// Changes the time sprites' colors to red when time is up (as well as the time icon)
		if (time1Number == 0 && time2Number == 0 && time3Number == 0 && time4Number == 0)
		{
			time1.color = new Vector4 (1, 0.4f, 0.4f, 1);
			time2.color = new Vector4 (1, 0.4f, 0.4f, 1);
			time3.color = new Vector4 (1, 0.4f, 0.4f, 1);
			time4.color = new Vector4 (1, 0.4f, 0.4f, 1);
			mySpriteRenderer.color = new Vector4 (1, 0.4f, 0.4f, 1);
		}
		else
		{
			time1.color = new Vector4 (1, 1, 1, 1);
			time2.color = new Vector4 (1, 1, 1, 1);
			time3.color = new Vector4 (1, 1, 1, 1);
			time4.color = new Vector4 (1, 1, 1, 1);
			mySpriteRenderer.color = new Vector4 (1, 1, 1, 1);
		}
		
		// Reset time out sound
		if (GameRulesScript.playerHasStarted == false)
			runOutOfTimeSoundPlayed = false;
	}
}
