/*
 * While any key or mouse button is held, the vine shows thorns and its collider is on; otherwise
 * it shows a bare vine with the collider off.
 */
using UnityEngine;

[System.Serializable]
public class VineOfThornsScript : MonoBehaviour
{
	SpriteRenderer mySpriteRenderer;
	public Sprite noThorns;
	public Sprite thorns;

	void Start() { mySpriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer; }

	void Update()
	{
		if (Input.anyKey)
		{
			mySpriteRenderer.sprite = thorns;
			transform.GetComponent<Collider2D>().enabled = true;
		}
		else if (!Input.anyKey)
		{
			mySpriteRenderer.sprite = noThorns;
			transform.GetComponent<Collider2D>().enabled = false;
		}
	}
}
