/*
 * Flips a SpriteRenderer between the first two entries of sprites every howOftenChangeSprite
 * seconds. It starts on a random one of the two, with a timer offset of up to half a second either
 * way, so instances placed together do not switch in step.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class AnimationTwoFramesScript : MonoBehaviour
{
	private SpriteRenderer mySpriteRenderer;

	private float animationTimer;

	private int whichSprite;

	public Sprite[] sprites;

	public float howOftenChangeSprite;

	public virtual void Start()
	{
		mySpriteRenderer =  (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
		animationTimer = Time.time + Random.Range(-0.5f, 0.5f);
		whichSprite = Random.Range(0, 2);
	}

	public virtual void Update()
	{
		if (Time.time - animationTimer > howOftenChangeSprite)
		{
			whichSprite++;
			if (whichSprite == 2) whichSprite = 0;
			animationTimer = Time.time;
		}
		mySpriteRenderer.sprite = sprites[whichSprite];
	}
}
