using UnityEngine;

public class BreakingIceScript : MonoBehaviour {
	
	SpriteRenderer mySpriteRenderer;
	
	Collider2D myCollider;
	Collider2D myTrigger;
	

	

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
