/*
 * Flies a decorative dragon around the menu: it spawns just outside a random edge of the camera
 * view, heads toward the origin while curving at a fixed turn rate, and respawns every four
 * seconds. Its sprite alternates between two wing frames every quarter second, with a separate
 * pair for each turn direction. Holding I, R and O together on a Windows editor or player sets the
 * progress counters in GameRulesScript and PlayerPrefs to their unlocked values.
 */
using UnityEngine;

[System.Serializable]
public class MenuDragonScript : MonoBehaviour 
{
	private SpriteRenderer mySpriteRenderer;
	private Vector2 screenSize;
	private float turnSpeed;
	private float howLongHasFlown;
	/// <summary>
	/// Needs at least four sprites: 0 and 1 for a positive turn, 2 and 3 for a negative one, wings
	/// up first.
	/// </summary>
	public Sprite[] mySprites;
	public int mySpeed;
	
	/// <summary>
	/// Holds 1 or -1 and is flipped by the flap timer; wingFlapTimer starts at 0, so the first flip
	/// comes once Time.time passes 0.25.
	/// </summary>
	private int stateWingsUp;
	private float wingFlapTimer;
	
	public MenuDragonScript()
	{
		stateWingsUp = 1;
	}

	
	//some initialization
	public virtual void  Start ()
	{
		screenSize.y = 2*Camera.main.orthographicSize;
		screenSize.x = (screenSize.y)*(Camera.main.aspect);
		
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		
		transform.position = new Vector3(0, 0, 0);
		Vector3 newPosition = transform.position;
	
		// Random.Range on ints excludes the upper bound, so each coin flip is 0 or 1. The extra
		// unit past the edge keeps the spawn off screen; with a 16 by 10 view a side spawn sits at
		// x = 9 or -9.
		if(Random.Range(0, 2) == 1)
			{
				newPosition.x = Random.Range(-screenSize.x/2, screenSize.x/2);
				newPosition.y = screenSize.y/2 + 1;
				if(Random.Range(0, 2) == 1)
					newPosition.y = newPosition.y*-1;
			}
			
		else
			{
				newPosition.y = Random.Range(-screenSize.y/2, screenSize.y/2);
				newPosition.x = screenSize.x/2 + 1;
				if(Random.Range(0, 2) == 1)
					newPosition.x = newPosition.x*-1;
			}
			
		transform.position = newPosition;
			
		// LookAt aims local z at the origin, and the -90 degree turn about y swings local x onto
		// that direction, which the Self-space Translate in Update follows.
		transform.LookAt(Vector2.zero);
		transform.Rotate(0, -90, 0);
		
		// Degrees per second about z, with a random sign so the dragon curves either way.
		turnSpeed = 80;
		
		if(Random.Range(0, 2) == 0)
			turnSpeed*=-1;
			
		howLongHasFlown = Time.time;
		
	}
	
	 //main
	public virtual void  Update ()
	{
		transform.Translate(mySpeed*Time.deltaTime, 0, 0, Space.Self);
		transform.Rotate(0, 0, turnSpeed*Time.deltaTime);
		
		// Repeats the spawn from Start, so a change to one must be copied to the other.
		if((Time.time-howLongHasFlown) >= 4)
		{
			transform.position = new Vector3(0, 0, 0);
			Vector3 newPosition = transform.position;
	
			if(Random.Range(0, 2) == 1)
			{
				newPosition.x = Random.Range(-screenSize.x/2, screenSize.x/2);
				newPosition.y = screenSize.y/2 + 1;
				if(Random.Range(0, 2) == 1)
					newPosition.y = newPosition.y*-1;
			}
			
			else
			{
				newPosition.y = Random.Range(-screenSize.y/2, screenSize.y/2);
				newPosition.x = screenSize.x/2 + 1;
				if(Random.Range(0, 2) == 1)
					newPosition.x = newPosition.x*-1;
			}	
			
			transform.position = newPosition;
			
			transform.LookAt(Vector2.zero);
			transform.Rotate(0, -90, 0);
			
			turnSpeed = 80;
			if(Random.Range(0, 2) == 0)
				turnSpeed*=-1;
			
			howLongHasFlown = Time.time;
		}
		
		if((Time.time-wingFlapTimer) > 0.25f)
		{
			stateWingsUp *= -1;
			wingFlapTimer = Time.time;
		}
			
		if(!(turnSpeed <= 0) && (stateWingsUp == 1))
			mySpriteRenderer.sprite = mySprites[0];
		
		if(!(turnSpeed <= 0) && (stateWingsUp == -1))
			mySpriteRenderer.sprite = mySprites[1];
			
		if(!(turnSpeed >= 0) && (stateWingsUp == 1))
			mySpriteRenderer.sprite = mySprites[2];
		
		if(!(turnSpeed >= 0) && (stateWingsUp == -1))
			mySpriteRenderer.sprite = mySprites[3];
			
		if((Input.GetKey(KeyCode.I) && Input.GetKey(KeyCode.R) && Input.GetKey(KeyCode.O) && Application.platform == RuntimePlatform.WindowsEditor) || (Input.GetKey(KeyCode.I) && Input.GetKey(KeyCode.R) && Input.GetKey(KeyCode.O) && Application.platform == RuntimePlatform.WindowsPlayer))
		{
			GameRulesScript.levelsUnlocked = 10;
			GameRulesScript.worldsUnlocked = 3;
			GameRulesScript.lastLevelsUnlocked = 3;
			GameRulesScript.howManyMedals = 40;
			GameRulesScript.world1LevelsUnlocked = 10;
			GameRulesScript.world2LevelsUnlocked = 10;
			GameRulesScript.world3LevelsUnlocked = 5;
			// Writes the per-level flags for worlds 0 to 3 and levels 0 to 10, a wider range than
			// the counters above.
			for(int i = 0; i <4; i++)
			{
				for(int j = 0; j <11; j++)
				{
					PlayerPrefs.SetString("World" + i + "Level" + j + " Collected all the stars", "true");
					PlayerPrefs.SetString("World" + i + "Level" + j + " Done in time", "true");
					PlayerPrefs.SetString("World" + i + "Level" + j + " Have I hurt myself", "false");
				}
			}
			PlayerPrefs.SetInt("HaveInstructionsBeenShown", 1);
			PlayerPrefs.SetInt("levelsUnlocked", 10);
			PlayerPrefs.SetInt("world1LevelsUnlocked", 10);
			PlayerPrefs.SetInt("world2LevelsUnlocked", 10);
			PlayerPrefs.SetInt("world3LevelsUnlocked", 5);
			PlayerPrefs.SetInt("worldsUnlocked", 3);
			PlayerPrefs.SetInt("lastLevelsUnlocked", 3);
		}
			
	}

}
