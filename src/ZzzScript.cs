/*
 * Runs the opening scene. A sleep symbol floats up and loops for six seconds, changing sprite by
 * height, then hides. At seven seconds the dragon's eyes open, and at 8.5 seconds the Fade object
 * is told to fade out to the Instructions scene. Escape quits on Android.
 */
using UnityEngine;

[System.Serializable]
public class ZzzScript : MonoBehaviour
{
	Vector2 startPosition;

	SpriteRenderer mySpriteRenderer;
	SpriteRenderer dragonSpriteRenderer;
	public Sprite zzz1;
	public Sprite zzz2;
	public Sprite zzz3;
	public Sprite dragonEyesOpen;

	void Start()
	{
		dragonSpriteRenderer = GameObject.Find("Dragon").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		// The float loop jumps back here once y passes 1.5, so the start should sit below that. At
		// 2.4 units per second, a start at y -1 climbs back to 1.5 in about 1.04 seconds.
		startPosition = transform.position;
	}

	void Update()
	{
		// Move up for a while.
		if (Time.timeSinceLevelLoad <= 6) transform.Translate(0, 2.4f * Time.deltaTime, 0);
		// Reset position.
		if (transform.position.y > 1.5f) transform.position = startPosition;
		// Disappear.
		if (Time.timeSinceLevelLoad > 6) mySpriteRenderer.GetComponent<Renderer>().enabled = false;

		// Change animation for sprites.
		if (transform.position.y <= 0 && transform.position.y > -0.95f) mySpriteRenderer.sprite = zzz1;
		else if (transform.position.y > 0 && transform.position.y <= 0.9f) mySpriteRenderer.sprite = zzz2;
		else if (transform.position.y > 0.9f && transform.position.y <= 1.6f) mySpriteRenderer.sprite = zzz3;

		// Open dragon eyes.
		if (Time.timeSinceLevelLoad >= 7) dragonSpriteRenderer.sprite = dragonEyesOpen;

		// When the dragon awakes, go to the Instructions scene.
		if (Time.timeSinceLevelLoad >= 7 + 1.5f)
		{
			(GameObject.Find("Fade").GetComponent(typeof(FadeScript)) as FadeScript).loadLevelName = "Instructions";
			(GameObject.Find("Fade").GetComponent(typeof(FadeScript)) as FadeScript).fadeOut = true;
			(GameObject.Find("Fade").GetComponent(typeof(FadeScript)) as FadeScript).fadeIn = false;
		}

		// Quit.
		if (Input.GetKeyDown(KeyCode.Escape) && GameRulesScript.platform == "ANDROID") Application.Quit(); // For Android.
	}
}
