using System;
using UnityEngine;

[Serializable]
public class SkyScript : MonoBehaviour
{
	// Variables
	private float offset;
	private float scrollTimer;
	
	// Adjustable variables
	public float scrollSpeed;
	
	public SkyScript()
	{
		// Initialize public variables
		scrollSpeed = 0.5f;
	}

	// Awake
	void Start()
	{
		// With this, the sprite is always under the gameobjects, but above the background
		transform.GetComponent<Renderer>().sortingLayerName = "Sky";

	}
	
	// Update
	void Update()
	{
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset,0));
		
		// Moves background clouds to the side ever so slightly
		if (Time.time - scrollTimer > 0.01f)
		{
			offset += scrollSpeed/100;
			scrollTimer = Time.time;
		}
		
		if (offset >= 2)
			offset = 0;
	}
}
