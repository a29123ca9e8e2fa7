/*
 * Prepares each ground piece when a level loads. Awake lowers the background ground, detaches
 * grass decorations and scales the ground pieces. Start then tints each sprite with the shared
 * ground colour, darker for the background.
 */
using UnityEngine;

[System.Serializable]
public class GroundScript : MonoBehaviour {
	public virtual void Awake () {
		// The background piece is moved 0.1 below its placed height.
		if (transform.name == "Background ground") {
			float newY = transform.position.y - 0.1f;
			Vector3 pos = transform.position;
			pos.y = newY;
			transform.position = pos;
		}
		
		//moving "Grass" children away from parents
		if (transform.name == "Ground with grass")
			transform.Find ("Grass").parent = null;

		
		// Grass is unparented before the scaling below, so it keeps its own size and position
		// instead of scaling with its parent.
		if (transform.name == "Hill up with grass")
			transform.Find ("Grass hill up").parent = null;
		
		
		if (transform.name == "Hill down with grass")
			transform.Find ("Grass hill down").parent = null;
		
		// Every listed piece gets a scale of 5.04 on x and y, and its z scale is kept.
		if (transform.name == "Ground" 
		    || transform.name == "Background ground" 
		    || transform.name == "Ground with grass" 
		    || transform.name == "Hill up with grass"
		    || transform.name == "Hill down with grass"
		    || transform.name == "Hill down" 
		    || transform.name == "Hill down below" 
		    || transform.name == "Hill up" 
		    || transform.name == "Hill up below" )
			transform.localScale = new Vector3(5.04f, 5.04f, transform.localScale.z);
		
	}
	
	public virtual void Start () {
		if (Application.loadedLevelName != "Intro" && Application.loadedLevelName != "Outro"){
			//change color for additional grounds
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = GameRulesScript.groundColor;
			// Background pieces, including clones, are recoloured with each channel 0.4 lower and
			// full opacity, replacing the tint just applied.
			if (transform.name == "Background ground" || transform.name == "Background ground(Clone)")
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = 
				new Vector4 (GameRulesScript.groundColor.x - 0.4f, 
				             GameRulesScript.groundColor.y -0.4f, 
				             GameRulesScript.groundColor.z-0.4f, 
				             1);
		}
	}
	
	public virtual void Update () {
	}
}
