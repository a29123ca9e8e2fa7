using UnityEngine;

[System.Serializable]
public class FirstDoorScript : MonoBehaviour
{
	LastLevelButtonScript myButtonScript;
	
	public Transform myButton;

	Vector2 startPosition;

	Transform dragon; // For fainting I must know when he falls down.
	bool dragonHasGoneDown; // Don't play the start music again if it's already played.

	void Start()
	{
		myButtonScript = myButton.GetComponent(typeof(LastLevelButtonScript)) as LastLevelButtonScript;

		startPosition = transform.position; // Remember the start position.

		dragon = GameObject.Find("Dragon").transform;
	}

	void Update()
	{
		// Reset the level stats after a level Restart Game.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
		{
			transform.position = startPosition;
			dragonHasGoneDown = false;
		}

		// If I touch my button, open this door.
		if (myButtonScript.isBroken) if (!(transform.position.x <= 10.3f)) if (!(dragon.position.y < -7)) transform.Translate(-10 * Time.deltaTime, 0, 0);
		// When dragon goes down at the final area, activate the final music.
		if (myButtonScript.isBroken) if (!(dragon.position.y >= -7) && !dragonHasGoneDown)
		{
			dragonHasGoneDown = true;
			if (GameObject.Find("Music")) (GameObject.Find("Music").GetComponent(typeof(MusicScript)) as MusicScript).finalLevelHasStarted = true;
		}

		// Close this door if dragon point a second time my button.
		if (dragonHasGoneDown) if (!(transform.position.x >= startPosition.x)) transform.Translate(10 * Time.deltaTime, 0, 0);
	}
}
