/*
 * Runs a barrel or a "Mouth" shooter that keeps re-firing one reused arrow. While play is running,
 * the shooter moves that arrow to itself, gives it the shooter's own rotation and makes it
 * visible. Start caches the dragon, the gargoyle (in World2Level10 only) and the starting pose.
 * Update fires on a timer and mutes the sound while the gargoyle's arrowHit flag is set. Before
 * play starts, Update resets the shooter to its starting pose. A fireball that hits the shooter
 * pushes it away and is parked far off-screen.
 */
using UnityEngine;

public class BarrelShootingArrowsScript : MonoBehaviour {
	
	float howOftenShootTimer;
	
	Vector3 startPosition;
	Quaternion startRotation;

	
	public Transform shootingArrow;
	
	Transform dragon;
	
	GargoyleScript gargoyleScript;
	
	void Start () {
		if (Application.loadedLevelName=="World2Level10"){gargoyleScript = (GargoyleScript)GameObject.Find("Gargoyle").GetComponent(typeof(GargoyleScript));}
			
		dragon = GameObject.Find("Dragon").transform;
		// Offsetting the timer by up to half a second either way staggers the first shot, so with
		// a 2 s interval a barrel first fires between 1.5 and 2.5 s after play starts.
		howOftenShootTimer = Time.time+Random.Range(-0.5f, 0.5f);
		
		// The prefab reference is replaced by a single instance parked far away, and every later
		// shot reuses that instance.
		shootingArrow = Instantiate (shootingArrow, new Vector3 (1000, 1000, -1000), Quaternion.identity);
		
		startPosition = transform.position;
		
		startRotation = transform.rotation;
		
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100/1.6f;
		
		
	}
	

	void Update () {
		
		
		if (GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
		
		
		// Barrels fire every 2 seconds; an object named "Mouth" fires every 1 second.
		if ((Time.time-howOftenShootTimer>2) || ((transform.name=="Mouth") && (Time.time-howOftenShootTimer>1)) ){ //Shoot!
			// The sound plays only when the dragon is within 20 units.
			if (GameRulesScript.soundsOn && !(Vector2.Distance(transform.position, dragon.position)>=20) ){GetComponent<AudioSource>().Play();}
			
			shootingArrow.position = transform.position;
			Vector3 v = transform.rotation.eulerAngles; Quaternion q= shootingArrow.rotation; q.eulerAngles = v; shootingArrow.rotation = q;

			// The Mouth's arrow is turned 90 degrees further back around z, so a mouth at z=180
			// gives an arrow at 90.
			if(transform.name=="Mouth"){
				float z = shootingArrow.rotation.eulerAngles.z-90;
				q= shootingArrow.rotation; v = q.eulerAngles; v.z = z; q.eulerAngles = v; shootingArrow.rotation = q;}
			
			((SpriteRenderer)shootingArrow.GetComponent(typeof(SpriteRenderer))).enabled = true;
			
			howOftenShootTimer = Time.time;}
			
			
		// Outside World2Level10, gargoyleScript stays null and neither mute check runs.
		if( gargoyleScript && (gargoyleScript.arrowHit) ){GetComponent<AudioSource>().mute = true;}
		if( gargoyleScript && !(gargoyleScript.arrowHit) ){GetComponent<AudioSource>().mute = false;}
		
		}	
		
		
		// Holding the timer at the current time means the first shot comes a full interval after
		// play begins, plus the random start offset.
		if (!GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			if ( transform.GetComponent<Rigidbody2D>() ){transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;}
			if ( transform.GetComponent<Rigidbody2D>() ){transform.GetComponent<Rigidbody2D>().angularVelocity = 0;}
			transform.position = startPosition;
			transform.rotation = startRotation;
			howOftenShootTimer = Time.time;}
		
		
		if (GameRulesScript.levelHasEnded && transform.name!="Mouth") {transform.GetComponent<Rigidbody2D>().isKinematic = true;}
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {
		
		
		if(other.CompareTag("Fireball") && transform.name!="Rotating barrel shooting arrows"){
			
			if (!(other.transform.position.x>=800)){
				// The push is ten times the offset from the fireball to the shooter, so a fireball
				// 0.5 units to the left adds 5 to the x velocity; fireballs at x>=800 are treated
				// as parked and give no push.
				transform.GetComponent<Rigidbody2D>().velocity = transform.GetComponent<Rigidbody2D>().velocity + (Vector2)((transform.position-other.transform.position)*10);
				}
			other.transform.position = new Vector3(1000, 1000, -1000);
			
		}
		
	}
}
