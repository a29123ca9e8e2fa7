/*
 * Puts the snow particles on a named sorting layer and pauses them once the level has ended.
 */
using System;
using UnityEngine;

[Serializable]
public class SnowScript : MonoBehaviour
{
   public virtual void Start() => GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "Between background and dragon";

   public virtual void Update()
   {
      if (!GameRulesScript.levelHasEnded)
         return;
      GetComponent<ParticleSystem>().Pause();
   }
}
