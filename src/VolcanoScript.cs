using System;
using UnityEngine;

[Serializable]
public class VolcanoScript : MonoBehaviour
{	
	// Variables
	SpriteRenderer mySpriteRenderer;
	float animationTimer;
	int whichSprite;
	
	// Adjustable variables
	public Sprite[] volcanoSprites;
	
	
	
	// Awake
	void Start ()
	{
		// My sprite renderer component
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
	}

	// Update
	void Update ()
	{
		// Volcano animation
		if (Time.time - animationTimer > 0.2f)
		{
			whichSprite++;
			if (whichSprite > 4)
				whichSprite = 0;
			
			animationTimer = Time.time;
		}
		
		if (transform.name == "Volcano")
			mySpriteRenderer.sprite = volcanoSprites[whichSprite];
	}
	
	void OnTriggerEnter2D(Collider2D other) 	// Sets conditions in PlayerPrefs and ends level with a volcano trigger
	{
		if (other.name == "Dragon" || other.name == "Dragon head collider") // This is called when the player hits the end string
		{
			// Fade the music
			if (GameObject.Find("Music") && GameRulesScript.selectedLevelName != "World1Level10" 
				&& GameRulesScript.selectedLevelName != "World2Level10" 
				&& GameRulesScript.selectedLevelName != "World3Level5")
				((MusicScript) GameObject.Find("Music").GetComponent(typeof(MusicScript))).playEndLevelMusic = true;
			
			// Collected all the stars check
			GameObject[] allStars = GameObject.FindGameObjectsWithTag("Star");
			int collectedStars = allStars.Length;
			for(var i=0; i<allStars.Length; i++)
			if (((SpriteRenderer) allStars[i].GetComponent(typeof(SpriteRenderer))).GetComponent<Renderer>().enabled == false) // If a star is not visible it's because it has been collected in the current level try
			        collectedStars--;
			
			if (collectedStars == 0)
			    PlayerPrefs.SetString (Application.loadedLevelName + " Collected all the stars", "true");
			
			// Done in time check
			if (((TimeScript) GameObject.Find("Colon").GetComponent(typeof(TimeScript))).time1Number > 0 
				|| ((TimeScript) GameObject.Find("Colon").GetComponent(typeof(TimeScript))).time2Number > 0 
				|| ((TimeScript) GameObject.Find("Colon").GetComponent(typeof(TimeScript))).time3Number > 0 
				|| ((TimeScript) GameObject.Find("Colon").GetComponent(typeof(TimeScript))).time4Number > 0)
				PlayerPrefs.SetString (Application.loadedLevelName + " Done in time", "true");
			
			// Have I hurt myself check
			if ((other.name == "Dragon" && !((PlayerScript) other.GetComponent(typeof(PlayerScript))).haveIHurtMyself) 
				|| (other.name == "Dragon head collider" && !((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).haveIHurtMyself))
				PlayerPrefs.SetString (Application.loadedLevelName + " Have I hurt myself", "false");
			
			// Unlocking levels
			if (GameRulesScript.levelsUnlocked == GameRulesScript.selectedLevelNumber && GameRulesScript.selectedLevelNumber < 10)
			{
				GameRulesScript.levelsUnlocked++;
				if (GameRulesScript.selectedWorldNumber == 1)
					GameRulesScript.world1LevelsUnlocked = GameRulesScript.levelsUnlocked;
				if (GameRulesScript.selectedWorldNumber == 2)
					GameRulesScript.world2LevelsUnlocked = GameRulesScript.levelsUnlocked;
				if (GameRulesScript.selectedWorldNumber == 3)
					GameRulesScript.world3LevelsUnlocked = GameRulesScript.levelsUnlocked;
				
				GameRulesScript.levelFinished = true;
			}
			if (GameRulesScript.selectedLevelNumber == 10) // Unlocks next world
			{
				if (GameRulesScript.selectedWorldNumber == 2 && GameRulesScript.worldsUnlocked == 2)
					GameRulesScript.worldsUnlocked = 3;
				if (GameRulesScript.selectedWorldNumber == 1 && GameRulesScript.worldsUnlocked == 1)
					GameRulesScript.worldsUnlocked = 2;
				
				GameRulesScript.levelFinished = true;
			}
			
			// For some reason, the Dragon slides through this very volcano when the level is completed, so the Rigidbody2D has to be set to kinematic instead of this object
			GameRulesScript.levelHasEnded = true;
			GameRulesScript.playerHasStarted = false;
			GameObject.Find("Dragon").GetComponent<Rigidbody2D>().isKinematic = true;
			
			// Finishing the game
			if (GameRulesScript.selectedLevelName != "World3Level5" || GameRulesScript.outroShown) // Go back to Choose Level when finished level normally or replaying World3Level5
				((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "ChooseLevel";
			if (GameRulesScript.selectedLevelName == "World3Level5" && !GameRulesScript.outroShown) // Go to Outro when finished the game
				((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).loadLevelName = "Outro";
			
			((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeOut = true;
			((FadeScript) GameObject.Find("Fade").GetComponent(typeof(FadeScript))).fadeIn = false;
		}
	}
}
