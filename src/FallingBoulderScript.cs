/*
 * Rolls a boulder repeatedly across the level and hurts the dragon on contact. Update relaunches
 * the boulder when it leaves its area and holds it at its start while play hasn't begun. It also
 * keeps the boulder's x velocity from staying below 1. Either dragon collider costs one health
 * while the dragon is not already hurt.
 */
using UnityEngine;

public class FallingBoulderScript : MonoBehaviour {
	
	Vector2 startPosition;


	void Start () {
		startPosition = transform.position;
	}
	
	
	void Update () {
		
		// Leaving past x=71 or dropping below y=-40 relaunches the boulder from (-6, 8) at x speed
		// 9, with a random upward speed from 1 to 4.
		if ((transform.position.x>71) || !(transform.position.y>=-40)) {
		transform.position = new Vector2(-6, 8);
		transform.GetComponent<Rigidbody2D>().velocity = new Vector2(9, Random.Range(1f, 4f)); //hardness
		transform.GetComponent<Rigidbody2D>().angularVelocity = 0;
		}
		
		// This runs after the relaunch check, so before play starts the boulder ends each frame at
		// its start and at rest.
		if (!GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			transform.position = startPosition;
			transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			transform.GetComponent<Rigidbody2D>().angularVelocity = 0;
			
			}
		
		// A boulder moving slower than 1 in x gains 1 unit/s every second, so 0.5 reaches 1 after
		// half a second.
		if (transform.GetComponent<Rigidbody2D>().velocity.x < 1) {transform.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.GetComponent<Rigidbody2D>().velocity.x+1*Time.deltaTime, transform.GetComponent<Rigidbody2D>().velocity.y);}
		
		if (GameRulesScript.levelHasEnded) {transform.GetComponent<Rigidbody2D>().isKinematic = true;}
	}
	
	
	void OnTriggerStay2D(Collider2D other) {
		// IAmHurtTimer of zero is the not-hurt state, and setting it to the current time blocks
		// repeat damage.
		if (other.name == "Dragon" && ((PlayerScript)other.GetComponent(typeof(PlayerScript))).IAmHurtTimer == 0) {
			((PlayerScript)other.transform.GetComponent(typeof(PlayerScript))).mouthOpenTimer = Time.time;
			((PlayerScript)other.GetComponent(typeof(PlayerScript))).IAmHurtTimer=Time.time;
			((PlayerScript)other.GetComponent(typeof(PlayerScript))).health=((PlayerScript)other.GetComponent(typeof(PlayerScript))).health-1;
			((PlayerScript)other.GetComponent(typeof(PlayerScript))).haveIHurtMyself=true;
			if (GameRulesScript.soundsOn) {GetComponent<AudioSource>().Play();}
		}
		
		
		// The head collider is a child, so its PlayerScript is read from the parent.
		if (other.name == "Dragon head collider" && ((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).IAmHurtTimer == 0) {
			((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).mouthOpenTimer = Time.time;
			((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).IAmHurtTimer=Time.time;
			((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).health=((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).health-1;
			((PlayerScript)other.transform.parent.GetComponent(typeof(PlayerScript))).haveIHurtMyself=true;
			if (GameRulesScript.soundsOn) {GetComponent<AudioSource>().Play();}
		}
		
	}
}
