/*
 * Slides the object down at mySpeed units per second during play. Below y=-96 it wraps to y=28.
 * Before play starts, only its y is reset to the starting value.
 */
using UnityEngine;

public class DangerCubeScript : MonoBehaviour {
	
	float startPosition;
	
	public int mySpeed = 10;

	void Start () {
		startPosition = transform.position.y;
	}
	
	void Update () {
		if (!GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			
		float newY = startPosition;
		Vector3 pos = transform.position;
		pos.y = newY;
		transform.position = pos;}
		
		
		if (GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			transform.Translate(0, -mySpeed*Time.deltaTime, 0);
			if (transform.position.y<-96){
			float newY = 28;
			Vector3 pos = transform.position;
			pos.y = newY;
			transform.position = pos;
			}
		}

	}
}
