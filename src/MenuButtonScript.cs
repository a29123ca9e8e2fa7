/*
 * Drives every menu and in-game button object from one script, branching on the GameObject's name.
 * Start pins buttons to corners of the camera view and picks the first music and sounds sprites
 * from the static flags in GameRulesScript. Update polls mouse, touch and keys each frame. Corner
 * clicks give a scene name to the FadeScript on the Fade object, and the quit corner calls
 * Application.Quit. The music and sounds buttons flip their GameRulesScript flag and store it in
 * PlayerPrefs, and a final sync keeps their sprites matching the flags.
 */
using UnityEngine;

[System.Serializable]
public class MenuButtonScript : MonoBehaviour 
{
	/// <summary>
	/// World-space width and height of the camera view; with orthographicSize 5 and aspect 1.6 it
	/// is 16 by 10.
	/// </summary>
	private Vector2 screenSize;
	private Vector3 pointerPos;
	private SpriteRenderer mySpriteRenderer;
	/// <summary>
	/// Set on any frame with no touches and cleared by a single touch outside the quit corner, so
	/// the Quit and Back branches act only after the screen has been released.
	/// </summary>
	private bool readyToPressQuit;
	/// <summary>
	/// World-space point under the mouse, reused by the music and sounds hit tests.
	/// </summary>
	private Vector3 mousePos;

	public Sprite retryButtonSprite;
	public Sprite quitButtonSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Sprite soundsOnSprite;
	public Sprite soundsOffSprite;


	//some initialization
	public virtual void  Start ()
	{
		// Height is twice orthographicSize and width is height times aspect.
		screenSize.y = 2*Camera.main.orthographicSize;
		screenSize.x = (screenSize.y)*(Camera.main.aspect);
		
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		
		if(transform.name == "Music button" && GameRulesScript.musicOn == true)
			mySpriteRenderer.sprite = musicOnSprite;
		
		if(transform.name == "Music button" && GameRulesScript.musicOn == false)
			mySpriteRenderer.sprite = musicOffSprite;
			
		if(this.transform.name == "Sounds button" && GameRulesScript.soundsOn == true)
			mySpriteRenderer.sprite = soundsOnSprite;
		
		if(transform.name == "Sounds button" && GameRulesScript.soundsOn == false)
			mySpriteRenderer.sprite = soundsOffSprite;
		
		
		// Corners are offset from the world origin by half the view size, so they match the view's
		// corners only while the camera is centred on the origin; with a 16 by 10 view the
		// cogwheel goes to (-8, 5).
		if(this.transform.name == "Button for cogwheel")
			this.transform.position = new Vector3(0-screenSize.x/2, 0+screenSize.y/2, this.transform.position.z);
		
		if(this.transform.name == "Information button")
			this.transform.position = new Vector3(0-screenSize.x/2, 0-screenSize.y/2, this.transform.position.z);
			
		if(transform.name == "Info button")
			this.transform.position = new Vector3(0-screenSize.x/2, 0-screenSize.y/2, this.transform.position.z);
		
		if(transform.name == "Retry button" || transform.name == "Quit button" || transform.name == "Back button Options")
			this.transform.position = new Vector3(0+screenSize.x/2, 0+screenSize.y/2, this.transform.position.z);
			
		if(transform.name == "Fly button")
			this.transform.position = new Vector3(0+screenSize.x/2, 0-screenSize.y/2, this.transform.position.z);
			
		if(transform.name == "Breathe fire button")
			this.transform.position = new Vector3(0-screenSize.x/2, 0-screenSize.y/2, this.transform.position.z);
			
		// On the WEB platform only the renderers of the fly and fire buttons are turned off; their
		// objects and scripts keep running.
		if((transform.name == "Fly button" && GameRulesScript.platform == "WEB") || (transform.name == "Breathe fire button" && GameRulesScript.platform == "WEB"))
			mySpriteRenderer.GetComponent<Renderer>().enabled = false;

	}
	
	 //main
	public virtual void  Update ()
	{
		if(transform.name == "Retry button")
		{
			// Once the player has started, the button shows the retry sprite and R sets the health
			// of the Dragon object's PlayerScript to zero; before that it shows the quit sprite
			// and R does nothing.
			if(GameRulesScript.playerHasStarted == true)
			{
				mySpriteRenderer.sprite = retryButtonSprite;
				
				if(Input.GetKeyDown("r"))
					((PlayerScript) GameObject.Find("Dragon").GetComponent(typeof(PlayerScript))).health = 0;
			}
				
			if(GameRulesScript.playerHasStarted == false)
				mySpriteRenderer.sprite = quitButtonSprite;
		}
		
		// Input in the first 0.4 seconds after the scene loads is ignored here and in the other
		// corner buttons. A single touch right of two thirds of the width and above height/1.3,
		// the top-right region in bottom-left screen coordinates, quits.
		if(this.transform.name == "Quit button" && readyToPressQuit == true && (Time.timeSinceLevelLoad > 0.40f))
		{
			if(Input.touchCount == 1)
			{
				if((Input.GetTouch(0).position.x > Screen.width/1.5f))
					if((Input.GetTouch(0).position.y > Screen.height/1.3f))
						Application.Quit();	
			}
			if(transform.name == "Quit button" && readyToPressQuit == true && (Time.timeSinceLevelLoad > 0.40f))
			{
				// Any single touch outside that region, in x or in y, clears readyToPressQuit
				// until all touches lift.
				if((Input.touchCount == 1) && (Input.GetTouch(0).position.x <= Screen.width/1.5f) || (transform.name == "Quit button" && readyToPressQuit == true && (Time.timeSinceLevelLoad > 0.40f))
				&&(Input.touchCount == 1) && !(Input.GetTouch(0).position.y > Screen.height/1.3f))
					readyToPressQuit = false;
			}
		}
		
		if(transform.name == "Back button Options" && readyToPressQuit == true && (Time.timeSinceLevelLoad > 0.40f))
		{
			// Clicks are in screen pixels with the origin at the bottom left: the right sixth of
			// the width above height/1.3 hands ChooseLevel to the fade.
			if(Input.GetMouseButtonDown(0))
				if((Input.mousePosition.x > Screen.width - Screen.width/6))
					if((Input.mousePosition.y > Screen.height/1.3f))
					{
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "ChooseLevel";
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeOut = true;
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeIn = false;
					}
		}
		
		// The left sixth of the width above height/1.3 hands Options to the fade.
		if(this.transform.name == "Button for cogwheel" &&  (Time.timeSinceLevelLoad > 0.40f))
		{
			if(Input.GetMouseButtonDown(0))
				if((Input.mousePosition.x < 0+Screen.width/6))
					if((Input.mousePosition.y > Screen.height/1.3f))
					{
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "Options";
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeOut = true;
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeIn = false;
					}
		}
		
		// The left sixth of the width below a third of the height hands InfoScreen to the fade.
		if(transform.name == "Information button" &&  (Time.timeSinceLevelLoad > 0.40f))
		{
			if(Input.GetMouseButtonDown(0))
				if((Input.mousePosition.x < 0+Screen.width/6))
					if((Input.mousePosition.y < Screen.height/3))
					{
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "InfoScreen";
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeOut = true;
						((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeIn = false;
					}

		}

		if(Input.touchCount == 0)
			readyToPressQuit = true;
		// Unity reports the Android back key as Escape, so back quits the app when the platform
		// flag is ANDROID.
		if(Input.GetKeyDown(KeyCode.Escape) && GameRulesScript.platform ==  "ANDROID")
			Application.Quit();
		if(this.transform.name == "Music button" && Input.GetMouseButtonDown(0))
			{
				// The click is mapped to world space at the near clip plane and accepted only
				// strictly inside a 2 by 2 unit square around the button's centre; with the centre
				// at (3, 2), a click at (3.5, 2.9) toggles and one at (4, 2) does not.
				mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
				if(!(mousePos.x <= this.transform.position.x-1))
					if(!(mousePos.x >= this.transform.position.x+1))
						if(!(mousePos.y <= this.transform.position.y-1))
							if(!(mousePos.y >= this.transform.position.y+1))
							{
								
								// The old value is read into a local first so the else branch
								// tests the value from before the flip and only one branch runs;
								// the choice is stored as the string true or false.
								bool musicWasOn = GameRulesScript.musicOn;
								if(musicWasOn == true)
								{
									GameRulesScript.musicOn = false;
									
									mySpriteRenderer.sprite = musicOffSprite;
									
									PlayerPrefs.SetString("musicOn", "false");
								}
								else if(musicWasOn == false)
								{
									GameRulesScript.musicOn = true;
									
									mySpriteRenderer.sprite = musicOnSprite;
								
									PlayerPrefs.SetString("musicOn", "true");
								}	
							}
			}
			
		if(this.transform.name == "Sounds button" && Input.GetMouseButtonDown(0))
		{		
				mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane));
				if(!(mousePos.x <= this.transform.position.x-1))
					if(!(mousePos.x >= this.transform.position.x+1))
						if(!(mousePos.y <= this.transform.position.y-1))
							if(!(mousePos.y >= this.transform.position.y+1))
							{
								bool soundsWereOn = GameRulesScript.soundsOn;
								if(soundsWereOn == true)
								{
									GameRulesScript.soundsOn = false;
									
									mySpriteRenderer.sprite = soundsOffSprite;
									
									PlayerPrefs.SetString("soundsOn", "false");
								}
								else if(soundsWereOn == false)
								{
									GameRulesScript.soundsOn = true;
									
									mySpriteRenderer.sprite = soundsOnSprite;
									
									PlayerPrefs.SetString("soundsOn", "true");
								}	
							}
		}
		
		// Re-syncing every frame keeps the sprites right when the flags change elsewhere and
		// overrides any sprite set above.
		if(transform.name == "Music button" && GameRulesScript.musicOn == false)
			mySpriteRenderer.sprite = musicOffSprite;
		if(transform.name == "Music button" && GameRulesScript.musicOn == true)
			mySpriteRenderer.sprite = musicOnSprite;
		if(this.transform.name == "Sounds button" && GameRulesScript.soundsOn == false)
			mySpriteRenderer.sprite = soundsOffSprite;
		if(this.transform.name == "Sounds button" && GameRulesScript.soundsOn == true)
			mySpriteRenderer.sprite = soundsOnSprite;
						
	}

}
