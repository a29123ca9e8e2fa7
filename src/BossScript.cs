using UnityEngine;

[System.Serializable]
public class BossScript : MonoBehaviour
{
	Vector2 screenSize;
	SpriteRenderer mySpriteRenderer;

	bool amIStone = true;
	float animTimer; // Animation timer.
	int animState = 1; // Sprite change.
	public Sprite stoneWingsUpMouthOpen;
	public Sprite stoneWingsUpMouthClosed;
	public Sprite stoneWingsDownMouthOpen;
	public Sprite stoneWingsDownMouthClosed;
	public Sprite blueWingsUpMouthOpen;
	public Sprite blueWingsUpMouthClosed;
	public Sprite blueWingsDownMouthOpen;
	public Sprite blueWingsDownMouthClosed;
	
	public Transform button1;
	public Transform button2;
	public Transform button3;
	public Transform button4;
	public Transform button5;
	LastLevelButtonScript button1Script;
	LastLevelButtonScript button2Script;
	LastLevelButtonScript button3Script;
	LastLevelButtonScript button4Script;
	LastLevelButtonScript button5Script;

	public int myHealth; // How many times he must be hit to be beated.
	float hurtTimer; // After 0.3 sec, appear again (visible).
	float mouthOpenTimer; // Animate the mouth.
	bool mouthOpen; // Animate the mouth.
	
	public Transform lastDoor; // Opens after the Final Boss is beaten.
	
	float iAmHidingTimer; // After 3 seconds I will appear somewhere.
	int whereIAmComing; // Random result.
	int mySpeed = 8; // Flying speed.
	int flyDirection = 1; // Rotation for zigzag flying.

	AudioSource myAudioSource1; // SimpleAudioSource1.
	AudioSource myAudioSource2; // SimpleAudioSource2.
	public AudioClip alienYell; // Sound of the Final Boss if it's hurt.
	bool levelEndMusicHasBeenPlayed; // I made this for continually avoiding error.
		
	void Start()
	{
		screenSize.y = 2 * Camera.main.orthographicSize;
        screenSize.x = screenSize.y * Camera.main.aspect;
		mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

		button1Script = button1.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;
		button2Script = button2.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;
		button3Script = button3.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;
		button4Script = button4.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;
		button5Script = button5.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;
		
		myAudioSource1 = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		myAudioSource1.playOnAwake = false;
		myAudioSource1.clip = alienYell;
		myAudioSource1.volume = GameRulesScript.soundsVolume / 100; // Only for Windows/Web.

		myAudioSource2 = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		myAudioSource2.playOnAwake = false;
		myAudioSource2.clip = alienYell;
		myAudioSource2.pitch = 0.6f;
		myAudioSource2.volume = GameRulesScript.soundsVolume / 100; // Only for Windows/Web.
	}

	void Update()
	{
		// Load this level after the Dragon Level if I don't change its name in "Fade" GameObject.
		GameRulesScript.selectedLevelName = "World3Level5";

		// Animate wings.
		if (!(Time.time - animTimer <= 0.3f)) // When 0.3 seconds have passed.
		{
			animState = animState * -1; // Sprite change.
			animTimer = Time.time; // Reset timer.
		}
		if (amIStone && animState == 1 && mouthOpen == false) mySpriteRenderer.sprite = stoneWingsUpMouthClosed;
		else if (amIStone && animState == -1 && mouthOpen == false) mySpriteRenderer.sprite = stoneWingsDownMouthClosed;
		else if (!amIStone && animState == 1 && mouthOpen == false) mySpriteRenderer.sprite = blueWingsUpMouthClosed;
		else if (!amIStone && animState == -1 && mouthOpen == false) mySpriteRenderer.sprite = blueWingsDownMouthClosed;
		else if (amIStone && animState == 1 && mouthOpen == true) mySpriteRenderer.sprite = stoneWingsUpMouthOpen;
		else if (amIStone && animState == -1 && mouthOpen == true) mySpriteRenderer.sprite = stoneWingsDownMouthOpen;
		else if (!amIStone && animState == 1 && mouthOpen == true) mySpriteRenderer.sprite = blueWingsUpMouthOpen;
		else if (!amIStone && animState == -1 && mouthOpen == true) mySpriteRenderer.sprite = blueWingsDownMouthOpen;

		// Is active Last Door Grantor.
		if (amIStone && button1Script.isBroken && button2Script.isBroken && button3Script.isBroken && button4Script.isBroken && button5Script.isBroken) amIStone = false;

		// Reset the level stats after a level Restart Game.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
		{
			amIStone = true;
			myHealth = 20;
			Vector3 lastDoorPosition = lastDoor.position;
			lastDoorPosition.x = 66.47f;
			lastDoor.position = lastDoorPosition;
		}

		// If hurt is true, wait, appear again, then reset hurt to false.
		if (hurtTimer != 0 && !(Time.time - hurtTimer <= 0.3f) && myHealth > 0)
		{
			mySpriteRenderer.color = new Vector4(1, 1, 1, 1);
			hurtTimer = 0;
		}
		if (hurtTimer != 0) mySpriteRenderer.color = new Vector4(1, 0.05f, 0.05f, 1);

		// When beated, open the door to next level (move the Door Grantor).
		if (myHealth <= 0) if (lastDoor.position.x < 72) lastDoor.Translate(10 * Time.deltaTime, 0, 0);
		// Play the music that comes when the last door has opened.
		if (myHealth <= 0 && !levelEndMusicHasBeenPlayed)
		{
			levelEndMusicHasBeenPlayed = true;
			if (GameObject.Find("Music")) (GameObject.Find("Music").GetComponent(typeof(MusicScript)) as MusicScript).playEndLevelMusic = true;
			if (GameObject.Find("Music")) (GameObject.Find("Music").GetComponent(typeof(MusicScript)) as MusicScript).playMusic4 = true;
		}

		// Timers for animate my mouth.
		if (!(Time.time - mouthOpenTimer <= 1)) mouthOpen = true;
		if (!(Time.time - mouthOpenTimer <= 3)) mouthOpen = false;
		if (!(Time.time - mouthOpenTimer <= 3.5f)) mouthOpenTimer = Time.time;

		// Timer for how much time I will wait to appear again.
		if (!(Time.time - iAmHidingTimer <= 3) && whereIAmComing == 0 && myHealth > 0) // Time >= 3 seconds, not already coming, not dead.
		{
			// Where will the Final Boss appear?
			whereIAmComing = Random.Range(1, 7);
			// Left to right horizontally (same level).
			if (whereIAmComing == 1)
			{
				transform.position = new Vector2(Camera.main.transform.position.x - screenSize.x / 2 - 3, Random.Range(-20.0f, -12.8f));
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = Vector3.zero; transform.rotation = tempRotation;
				Vector3 tempScale = transform.localScale; tempScale.x = 5; transform.localScale = tempScale;
			}
			// Top to down vertically.
			else if (whereIAmComing == 2)
			{
				transform.position = new Vector2(Random.Range(Camera.main.transform.position.x - screenSize.x / 2, Camera.main.transform.position.x + screenSize.x / 2), -3.4f-3);
				if (transform.position.x < 26.5f) { Vector3 tempTransformPosition = transform.position; tempTransformPosition.x = 26.5f; transform.position = tempTransformPosition; }
				Vector3 tempScale = transform.localScale; tempScale.x = 5; transform.localScale = tempScale;
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = new Vector3(0, 0, -90); transform.rotation = tempRotation;
			}
			// Right to left horizontally (same level).
			else if (whereIAmComing == 3)
			{
				transform.position = new Vector2(Camera.main.transform.position.x + screenSize.x / 2 + 3, Random.Range(-20.0f, -12.8f));
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = Vector3.zero; transform.rotation = tempRotation;
				Vector3 tempScale = transform.localScale; tempScale.x = -5; transform.localScale = tempScale;
			}
			// Down to top vertically.
			else if (whereIAmComing == 4)
			{
				transform.position = new Vector2(Random.Range(Camera.main.transform.position.x - screenSize.x / 2, Camera.main.transform.position.x + screenSize.x / 2), -38);
				if (transform.position.x < 26.5f) { Vector3 tempTransformPosition = transform.position; tempTransformPosition.x = 26.5f; transform.position = tempTransformPosition; }
				Vector3 tempScale = transform.localScale; tempScale.x = 5; transform.localScale = tempScale;
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = new Vector3(0, 0, 90); transform.rotation = tempRotation;
			}
			// Left to right away of Camera and not horizontally (a bit above or under).
			else if (whereIAmComing == 5)
			{
				transform.position = new Vector2(Camera.main.transform.position.x - screenSize.x / 2 - 3, Random.Range(-17.0f, -14.5f));
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = Vector3.zero; transform.rotation = tempRotation;
				Vector3 tempScale = transform.localScale; tempScale.x = 5; transform.localScale = tempScale;
			}
			// Right to left away of Camera and not horizontally (a bit above or under).
			else if (whereIAmComing == 6)
			{
				transform.position = new Vector2(Camera.main.transform.position.x + screenSize.x / 2 + 3, Random.Range(-17.0f, -14.5f));
				Quaternion tempRotation = transform.rotation; tempRotation.eulerAngles = Vector3.zero; transform.rotation = tempRotation;
				Vector3 tempScale = transform.localScale; tempScale.x = -5; transform.localScale = tempScale;
			}

			mySpriteRenderer.GetComponent<Renderer>().enabled = true; // Show it.
			transform.GetComponent<Collider2D>().enabled = true; // Activate it.
		}

		// Left to right horizontally (same level).
		if (whereIAmComing == 1)
		{
			transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);
			// Stop hiding.
			if (transform.position.x > Camera.main.transform.position.x + screenSize.x / 2 + 3)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		// Top to down vertically.
		else if (whereIAmComing == 2)
		{
			transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);
			// Stop hiding.
			if (transform.position.y < -38)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		// Right to left horizontally (same level).
		else if (whereIAmComing == 3)
		{
			transform.Translate(-mySpeed * Time.deltaTime, 0, 0, Space.Self);
			if (transform.position.x < Camera.main.transform.position.x - screenSize.x / 2 - 3)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		// Down to top vertically.
		else if (whereIAmComing == 4)
		{
			transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);
			if (transform.position.y > -6.4f)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		// Left to right away of Camera and not horizontally (a bit above or under).
		else if (whereIAmComing == 5)
		{
			transform.Translate(mySpeed * Time.deltaTime, 0, 0, Space.Self);

			// Zigzag flying.
			if (flyDirection == 1) transform.Rotate(0f, 0f, 40f * Time.deltaTime);
			else if (flyDirection == -1) transform.Rotate(0f, 0f, -40f * Time.deltaTime);
			if (flyDirection == 1 && transform.rotation.eulerAngles.z > 30 && transform.rotation.eulerAngles.z < 50) flyDirection = -1;
			else if (flyDirection == -1 && transform.rotation.eulerAngles.z < 330 && transform.rotation.eulerAngles.z > 300) flyDirection = 1;

			if (transform.position.x > Camera.main.transform.position.x + screenSize.x / 2 + 3)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		// Right to left away of Camera and not horizontally (a bit above or under).
		else if (whereIAmComing == 6)
		{
			transform.Translate(-mySpeed * Time.deltaTime, 0, 0, Space.Self);

			// Zigzag flying.
			if (flyDirection == 1) transform.Rotate(0f, 0f, 40f * Time.deltaTime);
			else if (flyDirection == -1) transform.Rotate(0f, 0f, -40f * Time.deltaTime);
			if (flyDirection == 1 && transform.rotation.eulerAngles.z > 30 && transform.rotation.eulerAngles.z < 50) flyDirection = -1;
			else if (flyDirection == -1 && transform.rotation.eulerAngles.z < 330 && transform.rotation.eulerAngles.z > 300) flyDirection = 1;

			if (transform.position.x < Camera.main.transform.position.x - screenSize.x / 2 - 3)
			{
				whereIAmComing = 0;
				iAmHidingTimer = Time.time;
			}
		}
		
		// Hide Final Boss.
		if (whereIAmComing == 0)
		{
			mySpriteRenderer.GetComponent<Renderer>().enabled = false; // Hide it.
			transform.GetComponent<Collider2D>().enabled = false; // Deactivate it.
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Fireball") && !amIStone)
		{
			if (GameRulesScript.soundsOn) myAudioSource2.Play(); // Sound if I'm hurt.
			
			myHealth--; // Reduce my health.
			hurtTimer = Time.time; // Will visible again in 0.3 seconds.
			
			// Destroy the fireball (move it at y 1000).
			Vector3 tempMyPosition = other.transform.position;
			tempMyPosition.y = 1000;
			other.transform.position = tempMyPosition;
		}
	}
}
