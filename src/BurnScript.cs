using System;
using UnityEngine;

[Serializable]
public class BurnScript : MonoBehaviour
{
	public BurnScript()
	{
	}

	public virtual void Start()
	{
		if (((Component)transform.parent).GetComponent<Renderer>().sortingLayerName == "Background ground") ((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().sortingLayerName = "Between background and dragon";
		if (((Component)transform.parent).GetComponent<Renderer>().sortingLayerName == "Between ground and grass") ((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().sortingLayerName = "Grass";
		((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().enabled = false;
	}

	public virtual void Update()
	{
		if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded) {
			((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().enabled = false;
			GetComponent<ParticleSystem>().Clear();
			GetComponent<ParticleSystem>().Stop();
		}
		if (GameRulesScript.levelHasEnded) GetComponent<ParticleSystem>().Pause();
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (((Component)other).CompareTag("Fireball") && !((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().enabled) {
			((Component)((Component)this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().enabled = true;
			GetComponent<ParticleSystem>().Play();
		}
	}
}
