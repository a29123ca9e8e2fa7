/*
 * Shows the selected level or world number, or a lock, on sprite objects picked by name, reading
 * only the static counters in GameRulesScript each frame. The level digit, the world digit and a
 * separate Level number 10 object are shown or hidden together, keeping the tenth level of a world
 * and the fifth level of world 3 hidden until their counters allow them.
 */
using UnityEngine;

[System.Serializable]
public class NumberScript : MonoBehaviour 
{
	private SpriteRenderer mySpriteRenderer;

	/// <summary>
	/// Indexed directly by level and world number, so it needs entries up to the largest selected
	/// number below 10 and the largest world number.
	/// </summary>
	public Sprite[] numbers;
	public Sprite lockSprite;


	//some initialization
	public virtual void  Start ()
	{
		mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
	}
	
	 //main
	public virtual void  Update ()
	{
		if(transform.name == "Level number")
		{
			// A level is locked when its number exceeds levelsUnlocked: with levelsUnlocked 4,
			// level 3 shows numbers[3] and level 6 shows the lock. Level 10 shows numbers[1] on
			// this object, while the Level number 10 object is enabled beside it.
			if((GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber) && (GameRulesScript.selectedLevelNumber < 10))
				mySpriteRenderer.sprite = numbers[GameRulesScript.selectedLevelNumber];
				
			if((GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber) && (GameRulesScript.selectedLevelNumber == 10))
				mySpriteRenderer.sprite = numbers[1];
				
				
			if((GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) && (mySpriteRenderer.sprite != lockSprite))
				mySpriteRenderer.sprite = lockSprite;
		}
		
		// The Level number 10 renderer is on only when level 10 is selected, levelsUnlocked is 10
		// and lastLevelsUnlocked reaches the selected world.
		if(((transform.name == "Level number 10") && (GameRulesScript.selectedLevelNumber < 10))
		|| ((transform.name == "Level number 10") && (GameRulesScript.levelsUnlocked < 10))
		|| ((transform.name == "Level number 10") && (GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber)))
			mySpriteRenderer.GetComponent<Renderer>().enabled = false;
		
		if((transform.name == "Level number 10") && (GameRulesScript.selectedLevelNumber == 10) && (GameRulesScript.levelsUnlocked == 10) && (GameRulesScript.lastLevelsUnlocked >= GameRulesScript.selectedWorldNumber) && (mySpriteRenderer.GetComponent<Renderer>().enabled == false))
			mySpriteRenderer.GetComponent<Renderer>().enabled = true;
			
		if(transform.name == "World number") 
		{
			if((GameRulesScript.worldsUnlocked >= GameRulesScript.selectedWorldNumber))
				mySpriteRenderer.sprite = numbers[GameRulesScript.selectedWorldNumber];
				
			if(GameRulesScript.worldsUnlocked < GameRulesScript.selectedWorldNumber && (mySpriteRenderer.sprite != lockSprite))
				mySpriteRenderer.sprite = lockSprite;
		}
			
		if(transform.name == "Level number" || transform.name == "World number")
		{
			// World 3 level 5 is hidden unless lastLevelsUnlocked is 3 and levelsUnlocked is 5,
			// and level 10 is hidden by the same rule as the object above; the show test below
			// re-enables the other cases, for the two digit objects only.
			if((GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.lastLevelsUnlocked < 3) 
			|| (GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.levelsUnlocked < 5)
			|| (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked < 10  && (mySpriteRenderer.GetComponent<Renderer>().enabled == true))
			|| (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber && (mySpriteRenderer.GetComponent<Renderer>().enabled == true)))
				mySpriteRenderer.GetComponent<Renderer>().enabled = false;
				
			if((GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.lastLevelsUnlocked == 3 && GameRulesScript.levelsUnlocked == 5)
			|| (GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5)
			|| (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked == 10 && GameRulesScript.lastLevelsUnlocked == GameRulesScript.selectedWorldNumber)
			|| ((GameRulesScript.selectedLevelNumber < 10) && (GameRulesScript.selectedWorldNumber < 3) && (transform.name != "Level number 10")))
				mySpriteRenderer.GetComponent<Renderer>().enabled = true;
		}
	}

}
