using System;
using UnityEngine;

[Serializable]
public class MovingPlatformScript : MonoBehaviour
{
	// Variables
	Vector2 startPosition;
	bool goingToEnd;
	
	// Adjustable variables
	public Vector2 endPosition;
	public float speed;
	
	// Set by the toggle button when a fireball pushes it
	public bool buttonHasBeenPushed;
	
	// Awake
	void Start ()
	{
		startPosition = transform.position;
	}

	// Update
	void Update ()
	{
		// Every push sends the platform to its other end
		if (buttonHasBeenPushed)
		{
			buttonHasBeenPushed = false;
			goingToEnd = !goingToEnd;
		}
		
		// Travels towards the end it is going to
		Vector2 target = startPosition;
		if (goingToEnd)
			target = endPosition;
		float distance = Vector2.Distance(transform.position, target);
		if (distance <= speed*Time.deltaTime)
			transform.position = new Vector3 (target.x, target.y, transform.position.z);
		else
			transform.position += (Vector3) ((target - (Vector2) transform.position)/distance*speed*Time.deltaTime);
		
		// Stands at its start at the beginning of every level
		if (GameRulesScript.playerHasStarted == false && GameRulesScript.levelHasEnded == false)
		{
			buttonHasBeenPushed = false;
			goingToEnd = false;
			transform.position = new Vector3 (startPosition.x, startPosition.y, transform.position.z);
		}
	}
}
