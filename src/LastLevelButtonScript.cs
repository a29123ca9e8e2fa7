using UnityEngine;

[System.Serializable]
public class LastLevelButtonScript : MonoBehaviour
{
	SpriteRenderer mySpriteRenderer;

	public Sprite button1;
	public Sprite button2;
	public bool isBroken; // From star animation to stone.

	void Start() { mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer; }

	void Update()
	{
		// Reset the level stats after a level Restart Game.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
		{
			isBroken = false;
			mySpriteRenderer.sprite = button1;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Fireball") && !isBroken)
		{
			isBroken = true;
			mySpriteRenderer.sprite = button2;

			// Destroy the fireball (move it at y 1000).
			Vector3 tempMyPosition = other.transform.position;
			tempMyPosition.y = 1000;
			other.transform.position = tempMyPosition;
		}
	}
}
