/*
 * Makes a breakable ice block. The first fireball to touch it while it is solid hides the sprite,
 * turns off the solid collider and parks the fireball. The trigger stays on, and checking
 * myCollider.enabled makes later fireballs pass through. Before play starts, the ice is restored.
 */
using UnityEngine;

public class BreakingIceScript : MonoBehaviour {
	
	SpriteRenderer mySpriteRenderer;
	
	Collider2D myCollider;
	Collider2D myTrigger;
	

	
	void Start () {
		mySpriteRenderer = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		//the solid collider and the trigger
		foreach (Collider2D collider in GetComponents(typeof(Collider2D))) {
			// If there are several colliders of one kind, the last one found is kept.
			if (collider.isTrigger) myTrigger = collider;
			else myCollider = collider;
		}
	}

	void Update () {
		if (!GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			
			mySpriteRenderer.enabled = true;
		
			myCollider.enabled = true;
		}
			
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {
		
		
		if(other.CompareTag("Fireball") && (transform.name != "Rotating barrel shooting arrows") && myCollider.enabled) {
			
			mySpriteRenderer.enabled = false;
			
			myCollider.enabled = false;
			
			other.transform.position = new Vector3(1000, 1000, -1000); //far away
		}
	}
	
}
