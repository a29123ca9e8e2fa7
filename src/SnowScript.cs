using System;
using UnityEngine;

[Serializable]
public class SnowScript : MonoBehaviour
{
   public virtual void Start() => ((Component) ((Component) this).GetComponent<ParticleSystem>()).GetComponent<Renderer>().sortingLayerName = "Between background and dragon";

   public virtual void Update()
   {
      if (!GameRulesScript.levelHasEnded)
         return;
      ((Component) this).GetComponent<ParticleSystem>().Pause();
   }
}
