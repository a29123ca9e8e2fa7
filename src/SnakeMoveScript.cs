/*
 * Moves a snake through ten holes. Each hole sends it in one fixed world direction. When the snake
 * passes that hole's exit bound, it picks a random hole, jumps to that hole's entry point and
 * turns to face the new direction. When health reaches zero it stops changing holes, and the
 * volcano rises to y=-7.4. The music object is then told once to play its end-level music. Before
 * play starts, Update resets health, the volcano, the snake's pose and its hole.
 */
using UnityEngine;

public class SnakeMoveScript : MonoBehaviour {
	
	/// <summary>
	/// The starting hole is 8, and the reset position (18.36, -9.37) lies just above hole 8's entry
	/// point, where the snake moves upward.
	/// </summary>
	int myHole = 8;
	bool levelEndMusicHasBeenPlayed = false;
	
	public int mySpeed = 10;
	public int myHealth = 7;
	
	public Transform volcano;
	
	void Start () {
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume/100;
	}
	
	void Update () {
		
		if (!GameRulesScript.playerHasStarted && !(GameRulesScript.levelHasEnded)) {
			myHealth = 7;
			
			float newY = -13.27f;
			Vector3 pos = volcano.position;
			pos.y = newY;
			volcano.position = pos;
			
			
			transform.position = new Vector3(18.36f, -9.37f, 0);
			
			Vector3 v = Vector3.zero;
			Quaternion q = transform.rotation;
			q.eulerAngles = v;
			transform.rotation = q;
			
			myHole = 8;
		}
		
		

		
		if ((GameRulesScript.playerHasStarted)) {
	
if(myHealth<=0){
	if(volcano.position.y<-7.4f){
// The volcano rises 1.5 units per second; from -13.27 to -7.4 is 5.87 units, about 3.9 seconds.
float dy = volcano.position.y + 1.5f * Time.deltaTime;
Vector3 p = volcano.position;
p.y = dy;
volcano.position = p;}
}
	
			// The flag makes both music requests happen once; the pre-start reset does not clear
			// it.
			if (myHealth<=0 && !levelEndMusicHasBeenPlayed) {levelEndMusicHasBeenPlayed = true;
				if (GameObject.Find("Music")) {((MusicScript)GameObject.Find("Music").GetComponent(typeof(MusicScript))).playMusic4 = true;}
			if (GameObject.Find("Music")) {((MusicScript)GameObject.Find("Music").GetComponent(typeof(MusicScript))).playEndLevelMusic = true;}
			}
	
	
	
			// Holes 0-2 move down, holes 3 and 5 move right, holes 4 and 9 move left and holes 6-8
			// move up. All movement is in world space, so the snake's rotation doesn't change its
			// direction.
			if(myHole==0){transform.Translate(0, -mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==1){transform.Translate(0, -mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==2){transform.Translate(0, -mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==3){transform.Translate(mySpeed*Time.deltaTime, 0, 0, Space.World);}
			if(myHole==4){transform.Translate(-mySpeed*Time.deltaTime, 0, 0, Space.World);}
			if(myHole==5){transform.Translate(mySpeed*Time.deltaTime, 0, 0, Space.World);}
			if(myHole==6){transform.Translate(0, mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==7){transform.Translate(0, mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==8){transform.Translate(0, mySpeed*Time.deltaTime, 0, Space.World);}
			if(myHole==9){transform.Translate(-mySpeed*Time.deltaTime, 0, 0, Space.World);}

			// At zero health the snake keeps moving in its last direction and never gets a new
			// hole.
			if(myHealth>0){
			if( (myHole==0 && transform.position.y<-12) ||
			    (myHole==1 && transform.position.y<-18) ||
				(myHole==2 && transform.position.y<-12) ||
				(myHole==3 && transform.position.x>30) ||
				(myHole==4 && transform.position.x<-10) ||
				(myHole==5 && transform.position.x>30) ||
				(myHole==6 && transform.position.y>20) ||
				(myHole==7 && transform.position.y>20) ||
				(myHole==8 && transform.position.y>20) ||
				(myHole==9 && transform.position.x<-6)
			  ){
				
				
				    // With integer arguments the upper bound is excluded, so this yields 0 to 9,
				    // and the same hole can come up again.
				    myHole = Random.Range(0, 10);

				if(myHole==0){
				
				transform.position = new Vector3(7.61f, 12, 0);
				
				// z=180 faces downward holes, 270 rightward, 360 upward and 450 leftward; 450 is
				// the same angle as 90.
				Vector3 v = new Vector3(0, 0, 180); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==1){
				
				transform.position = new Vector3(12.98f, 12, 0);
				
				Vector3 v = new Vector3(0, 0, 180); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==2){
				
				transform.position = new Vector3(18.33f, 12, 0);
				
				Vector3 v = new Vector3(0, 0, 180); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==3){
				
				transform.position = new Vector3(-10, 2.99f, 0);
				
				Vector3 v = new Vector3(0, 0, 270); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==4){
				
				transform.position = new Vector3(30, 2.99f, 0);
				
				Vector3 v = new Vector3(0, 0, 450); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q; //270+180
				}
				if(myHole==5){
				
				transform.position = new Vector3(-4, -6.23f, 0);
				
				Vector3 v = new Vector3(0, 0, 270); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==6){
				
				transform.position = new Vector3(7.61f, -11, 0);
				
				Vector3 v = new Vector3(0, 0, 360); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==7){
				
				transform.position = new Vector3(12.98f, -16, 0);
				
				Vector3 v = new Vector3(0, 0, 360); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==8){
				
				transform.position = new Vector3(18.33f, -11, 0);
				
				Vector3 v = new Vector3(0, 0, 360); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
				if(myHole==9){
				
				transform.position = new Vector3(30, -6.23f, 0);
				
				Vector3 v = new Vector3(0, 0, 450); Quaternion q= transform.rotation; q.eulerAngles = v; transform.rotation = q;
				}
			  
			  }
			  }
		}

	}
}
