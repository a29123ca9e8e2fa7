/*
 * A sleeping enemy wakes when a fireball hits it and launches itself at the dragon. Start caches
 * the parts it needs. Update only puts it back to sleep at the start position before the player
 * starts. The sleep sprite doubles as the awake flag, so later fireballs are ignored until that
 * reset.
 */
using UnityEngine;

[System.Serializable]
public class FollowMonkeyScript : MonoBehaviour
{
	SpriteRenderer mySpriteRenderer;
	public Sprite sleepSprite;
	public Sprite awakeSprite;

	Transform dragon;
	HurtfulScript hurtfulScript;
	Collider2D myTrigger;
	Vector2 startPosition;

	void Start()
	{
		mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		// The trigger that bites, off while I sleep.
		foreach (Collider2D collider in GetComponents(typeof(Collider2D)))
			if (collider.isTrigger) myTrigger = collider;
		dragon = GameObject.Find("Dragon").transform;
		startPosition = transform.position;
	}

	void Update()
	{
		// Reset the level stats after a level Restart Game.
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
		{
			transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			transform.position = startPosition;
			myTrigger.enabled = false;
			mySpriteRenderer.sprite = sleepSprite;
			mySpriteRenderer.GetComponent<Renderer>().enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Fireball") && mySpriteRenderer.sprite == sleepSprite)
		{
			other.transform.position = new Vector3 (1000, 1000, -1000);
			mySpriteRenderer.sprite = awakeSprite;
			myTrigger.enabled = true;
			// Launch speed grows with distance: an offset of (4, -2) gives velocity (4.2, -2.1).
			// It is aimed once and not re-aimed.
			transform.GetComponent<Rigidbody2D>().velocity = (dragon.position - transform.position)*1.05f;
		}
	}
}
