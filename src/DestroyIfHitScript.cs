/*
 * While the gargoyle's spikeBallHit flag is set, hides the object named "Spike ball" and turns off
 * its collider. When the flag clears, both come back. Objects with other names are left alone.
 */
using UnityEngine;

public class DestroyIfHitScript : MonoBehaviour {
	
	GargoyleScript gargoyleScript;
	
	void Start () {
		gargoyleScript = (GargoyleScript)GameObject.Find("Gargoyle").GetComponent(typeof(GargoyleScript));
		
	}
	
	void Update () {
		if(transform.name=="Spike ball" && gargoyleScript.spikeBallHit){
			transform.GetComponent<Renderer>().enabled = false;
			transform.GetComponent<Collider2D>().enabled = false;}
		if(transform.name=="Spike ball" && !(gargoyleScript.spikeBallHit)){
			transform.GetComponent<Renderer>().enabled = true;
			transform.GetComponent<Collider2D>().enabled = true;}
	}
}
