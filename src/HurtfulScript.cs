/*
 * While this object's trigger overlaps the dragon's body or its head child, takes one health and
 * plays this object's sound if sounds are on.
 */
using System;
using UnityEngine;

[Serializable]
public class HurtfulScript : MonoBehaviour
{
	// Hurts the Dragon while my trigger touches it
	void OnTriggerStay2D (Collider2D other)
	{
		PlayerScript dragonScript = null;
		if (other.name == "Dragon")
			dragonScript = (PlayerScript) other.GetComponent(typeof(PlayerScript));
		if (other.name == "Dragon head collider")
			dragonScript = (PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript));
		
		// Hits count only while IAmHurtTimer is zero; setting it to Time.time blocks the overlaps
		// of the following frames.
		if (dragonScript && dragonScript.IAmHurtTimer == 0)
		{
			dragonScript.mouthOpenTimer = Time.time;
			dragonScript.IAmHurtTimer = Time.time;
			dragonScript.health = dragonScript.health - 1;
			dragonScript.haveIHurtMyself = true;
			if (GetComponent(typeof(AudioSource)) && GameRulesScript.soundsOn == true)
				((AudioSource) GetComponent(typeof(AudioSource))).Play();
		}
	}
}
