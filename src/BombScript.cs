/*
 * Cycles a bomb through launch, warning and explosion. It is thrown from its hole. About 2 s later
 * it shows a white circle for 0.15 s. After the circle it hides for 1 s and is then thrown again.
 * During the white-circle window, touching the dragon costs one health unless the dragon is
 * already hurt. Touching the gargoyle during that window sets the gargoyle's bombHit flag. In
 * World2Level10, once bombHit is set, the bomb hides itself and switches this component off.
 */
using UnityEngine;

public class BombScript : MonoBehaviour {
	
	SpriteRenderer mySpriteRenderer;
	
	Transform myHole;
	
	public Sprite bombSprite;
	public Sprite whiteCircleSprite;
	
	float explosionTimer;
	
	float hasExplodedTimer = 0;
	
	
	PlayerScript dragonScript;
	
	GargoyleScript gargoyleScript;
	BombScript bombScript;
	
	void Start () {
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100;
		
		if (Application.loadedLevelName == "World2Level10") {
			gargoyleScript = (GargoyleScript)GameObject.Find("Gargoyle").GetComponent(typeof(GargoyleScript));
			bombScript = (BombScript)GetComponent(typeof(BombScript));
		}
		
		dragonScript = (PlayerScript)GameObject.Find("Dragon").GetComponent(typeof(PlayerScript));
		
		// The parent is kept as the launch point and the bomb is detached so its physics doesn't
		// follow the hole.
		myHole = transform.parent;
		transform.parent = null;
		
		transform.position = new Vector2(1000,1000); //far away from hole
		
		mySpriteRenderer = (SpriteRenderer)GetComponent(typeof(SpriteRenderer)); 
				
		// Backdating the timer by up to 2 s makes the first white circle appear between 0 and 2 s
		// after Start.
		explosionTimer=Time.time-Random.Range(0, 2f); //random delay
	}
	

	
	void Update () {
		
		
		
		
		// With explosionTimer=10, the white circle shows from 12 to 12.15 s.
		if(Time.time-explosionTimer > 2 && Time.time-explosionTimer <=2.15f){ //white circle - dragon be careful
			
			mySpriteRenderer.sprite = whiteCircleSprite;
			mySpriteRenderer.enabled = true;
		
		}

		
		// A hasExplodedTimer of zero means the bomb has not yet exploded in this cycle; setting it
		// once ends the window and hides the sprite.
		if(Time.time-explosionTimer>2.15f && hasExplodedTimer == 0){ //bomb has exploded
			
			hasExplodedTimer = Time.time;
			mySpriteRenderer.enabled = false;
		}
		
		
		// One second after the explosion, the bomb is reset at the hole with zero velocity and
		// pushed along the hole's up direction with force 500. Clearing both timers restarts the
		// cycle.
		if(Time.time-hasExplodedTimer>1 && hasExplodedTimer != 0){ //bomb has exploded and is on his new place
			
			transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			
			transform.position=myHole.position;
			mySpriteRenderer.sprite = bombSprite;
			mySpriteRenderer.enabled = true;
			transform.GetComponent<Rigidbody2D>().AddForce(myHole.transform.up*500);
			
			explosionTimer=Time.time;
			hasExplodedTimer = 0;
		}
		
		if (GameRulesScript.levelHasEnded) {transform.GetComponent<Rigidbody2D>().isKinematic = true;}

		// bombScript is this same component, so disabling it stops Update and leaves the bomb
		// hidden and parked.
		if(Application.loadedLevelName == "World2Level10" && gargoyleScript.bombHit){ 
			transform.GetComponent<Renderer>().enabled = false;
			transform.position=new Vector2(1000,1000);
			bombScript.enabled = false;
		}
		
		// Before play starts, only x is moved off-screen; y keeps its current value.
		if (!GameRulesScript.playerHasStarted) {
			Vector3 p = transform.position;
			p.x = 1000;
			transform.position = p;
		}
	}
	
	



	/// <summary>
	/// The two dragon branches apply identical damage. Setting IAmHurtTimer to the current time
	/// makes it non-zero, which blocks the second branch in the same call and any further hits. The
	/// white-sprite check together with hasExplodedTimer==0 limits damage to the 0.15 s window. The
	/// gargoyle is hit only while its bombHit flag is still false.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		//dragon is hurt
		
		if (other.name == "Dragon"
		&& dragonScript.IAmHurtTimer==0
		&& mySpriteRenderer.sprite == whiteCircleSprite
		&& hasExplodedTimer == 0
		) {
			if (GameRulesScript.soundsOn) {GetComponent<AudioSource>().Play();}
			dragonScript.mouthOpenTimer = Time.time;
			dragonScript.IAmHurtTimer=Time.time;
			dragonScript.health=dragonScript.health-1;
			dragonScript.haveIHurtMyself=true;
		}
		
		
		if (other.name == "Dragon head collider"
		&& dragonScript.IAmHurtTimer==0
		&& mySpriteRenderer.sprite == whiteCircleSprite
		&& hasExplodedTimer == 0
		) {
			if (GameRulesScript.soundsOn) {GetComponent<AudioSource>().Play();}
			dragonScript.mouthOpenTimer = Time.time;
			dragonScript.IAmHurtTimer=Time.time;
			dragonScript.health=dragonScript.health-1;
			dragonScript.haveIHurtMyself=true;
		}
		
		//gargoyle is hurt
		if (other.name == "Gargoyle"
		&& mySpriteRenderer.sprite == whiteCircleSprite
		&& hasExplodedTimer == 0
		&& !(((GargoyleScript)other.transform.GetComponent(typeof(GargoyleScript))).bombHit)
		) {
			((GargoyleScript)other.transform.GetComponent(typeof(GargoyleScript))).hurtTimer=Time.time;
			((GargoyleScript)other.transform.GetComponent(typeof(GargoyleScript))).bombHit=true;
		}
	}
}
