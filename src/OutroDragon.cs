/*
 * Plays a timed outro: a state machine in Update advances myState from 0 to 5 by elapsed time or
 * position. It moves the dragon in states 1 and 2, turns it in state 2, closes the small dragon's
 * eyes in state 4 and this dragon's eyes in state 5. After state 5 has lasted 2.7 seconds it
 * records the outro as shown and asks the Fade object to load InfoScreen, and it repeats that
 * every later frame.
 */
using UnityEngine;

[System.Serializable]
public class OutroDragon : MonoBehaviour 
{
	public int mySpeed;
	public int myRotateSpeed;
	public SpriteRenderer smallDragon;
	public Sprite smallDragonEyesClosed;
	public Sprite dragonEyesClosed;
	
	/// <summary>
	/// 0 waits, 1 moves until x passes -0.5, 2 moves and turns, and 3 to 5 are timed waits; myTimer
	/// holds the time the current state began.
	/// </summary>
	private int myState;
	private float myTimer;
	
	public OutroDragon()
	{
		mySpeed = 10;
		myRotateSpeed = 50;
	}

	
	public virtual void  Awake ()
	{
		Vector3 startPosition = transform.position;
		startPosition.x = -5.3f;
		transform.position = startPosition;
	}
	
	//some initialization
	public virtual void  Start ()
	{
		myTimer = Time.time;
	}
	
	 //main
	public virtual void  Update ()
	{
		if(myState == 0 && ((Time.time-myTimer) > 2))
		{
			myState = 1;
			myTimer = Time.time;
		}
		
		if(myState == 1 && !(transform.position.x <= -0.5f))
		{
			myState = 2;
			myTimer = Time.time;
		}
		
		// eulerAngles.z runs from 0 to 360, so from a start angle of 0 at 50 degrees per second
		// the angle is 50 after one second, and the state ends only when the angle wraps back
		// below 5, near 7.2 seconds.
		if(myState == 2 && !(transform.rotation.eulerAngles.z >= 5) && ((Time.time-myTimer) > 1))
		{
			myState = 3;
			myTimer = Time.time;
		}
		
		if(myState == 3 && ((Time.time-myTimer) > 1.5f))
		{
			myState = 4;
			myTimer = Time.time;
		}
		
		if(myState == 4 && ((Time.time-myTimer) > 2.5f))
		{
			myState = 5;
			myTimer = Time.time;
		}
		
		if(myState == 5 && ((Time.time-myTimer) > 2.7f))
		{
			GameRulesScript.outroShown = true;
			
			PlayerPrefs.SetString("Outro shown", "true");
			
			((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "InfoScreen";
			((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeOut = true;
			((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeIn = false;
		}
			
		if(myState == 1 || myState == 2)
			transform.Translate(mySpeed*Time.deltaTime, 0, 0, Space.Self);
		if(myState == 2)
			transform.Rotate(0, 0, myRotateSpeed*Time.deltaTime);
		
		if(myState == 4)
			smallDragon.sprite = smallDragonEyesClosed;
			
		if(myState == 5)
			((SpriteRenderer) transform.GetComponent(typeof(SpriteRenderer))).sprite = dragonEyesClosed;
	}

}
