/*
 * Flickers a torch by showing one of four sprites, picked at random about every 0.08 seconds.
 */
using UnityEngine;

[System.Serializable]
public class TorchAnimationScript : MonoBehaviour
{
	SpriteRenderer mySpriteRenderer;

	public Sprite anim1Sprite;
	public Sprite anim2Sprite;
	public Sprite anim3Sprite;
	public Sprite anim4Sprite;

	int animState;
	float animTimer;

	void Start()
	{
		mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		// The offset of up to half a second keeps torches started together from switching at the
		// same moments. Until the first switch, animState is 0, so anim1Sprite shows.
		animTimer = Time.time + Random.Range(-0.5f, 0.5f); // This will avoid the same animation for all torches.
	}

	void Update()
	{
		if (!(Time.time - animTimer <= 0.08f))
		{
			animState = Random.Range(0, 4);
			animTimer = Time.time;
		}

		if (animState == 0) mySpriteRenderer.sprite = anim1Sprite;
		else if (animState == 1) mySpriteRenderer.sprite = anim2Sprite;
		else if (animState == 2) mySpriteRenderer.sprite = anim3Sprite;
		else if (animState == 3) mySpriteRenderer.sprite = anim4Sprite;
	}
}
