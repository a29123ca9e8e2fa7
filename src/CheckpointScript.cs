/*
 * Chooses a nest checkpoint's sprite when the object starts: the egg sprite only if the checkpoint
 * is checked and the dragon did not hatch here, otherwise the empty sprite. A hatch nest also
 * snapshots the four time digits from the TimeScript on the object named Colon.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckpointScript : MonoBehaviour
{
	private SpriteRenderer mySpriteRenderer;

	public Sprite nestEmpty;

	public Sprite nestEgg;

	public bool checkpointChecked;

	public bool dragonHatchedHere;

	public int dragonHealthWhenCheckpoint;

	public int time1NumberWhenCheckpoint;

	public int time2NumberWhenCheckpoint;

	public int time3NumberWhenCheckpoint;

	public int time4NumberWhenCheckpoint;

	public virtual void Start()
	{
		if (this.dragonHatchedHere)
		{
			// Each digit repeats the GameObject.Find lookup, so Colon must exist in the scene when
			// Start runs.
			this.time1NumberWhenCheckpoint = ((TimeScript)GameObject.Find("Colon").transform.GetComponent(typeof(TimeScript))).time1Number;
			this.time2NumberWhenCheckpoint = ((TimeScript)GameObject.Find("Colon").transform.GetComponent(typeof(TimeScript))).time2Number;
			this.time3NumberWhenCheckpoint = ((TimeScript)GameObject.Find("Colon").transform.GetComponent(typeof(TimeScript))).time3Number;
			this.time4NumberWhenCheckpoint = ((TimeScript)GameObject.Find("Colon").transform.GetComponent(typeof(TimeScript))).time4Number;
		}
		this.mySpriteRenderer = (SpriteRenderer)this.GetComponent(typeof(SpriteRenderer));
		if (this.checkpointChecked && !this.dragonHatchedHere)
		{
			this.mySpriteRenderer.sprite = this.nestEgg;
		}
		if (!this.checkpointChecked)
		{
			this.mySpriteRenderer.sprite = this.nestEmpty;
		}
		// This check comes last, so a hatch nest shows empty even when it is also checked.
		if (this.dragonHatchedHere)
		{
			this.mySpriteRenderer.sprite = this.nestEmpty;
		}
	}

	public virtual void Update()
	{
	}
}
