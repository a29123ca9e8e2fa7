/*
 * Drives a fire particle effect that stays hidden until a Fireball-tagged collider enters its
 * trigger, and then shows and plays it. Its sorting layer is chosen from the parent's layer. Every
 * frame before the player starts it is cleared, stopped and hidden again, and once the level ends
 * it is paused where it is.
 */
using System;
using UnityEngine;

[Serializable]
public class BurnScript : MonoBehaviour
{
	public virtual void Start()
	{
		if (transform.parent.GetComponent<Renderer>().sortingLayerName == "Background ground") GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Between background and dragon";
		if (transform.parent.GetComponent<Renderer>().sortingLayerName == "Between ground and grass") GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Grass";
		GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
	}

	public virtual void Update()
	{
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded) {
			GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
			GetComponent<ParticleSystem>().Clear();
			GetComponent<ParticleSystem>().Stop();
		}
		if (GameRulesScript.levelHasEnded) GetComponent<ParticleSystem>().Pause();
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// The enabled check keeps further fireball hits from restarting an effect that is already
		// burning.
		if (other.CompareTag("Fireball") && !GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled) {
			GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
			GetComponent<ParticleSystem>().Play();
		}
	}
}
