/*
 * Moves a projectile and makes it hurt the dragon on contact. Arrows and the gargoyle spike share
 * this script and are told apart by object name. In World2Level10 arrows fly faster and are
 * switched off once the gargoyle has counted an arrow hit. Update handles motion and reset, and
 * the trigger handler handles hiding and damage.
 */
using System;
using UnityEngine;

[Serializable]
public class ShootingArrowScript : MonoBehaviour
{
   public ShootingArrowScript() => this.mySpeed = 8;

   public virtual void Start()
   {
      this.mySpriteRenderer = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
      // Only this level looks up the Gargoyle object, and here speed rises from 8 to 18 units per
      // second.
      if (Application.loadedLevelName == "World2Level10")
      {
         this.gargoyleScript = (GargoyleScript) GameObject.Find("Gargoyle").GetComponent(typeof(GargoyleScript));
         this.mySpeed = 18;
      }
      this.GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
   }

   public virtual void Update()
   {
      if (GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
      {
         // Arrows move along their local up axis and the spike along local down, so the object's
         // rotation sets its aim.
         if (this.transform.name != "Gargoyle spike(Clone)")
            this.transform.Translate(0.0f, this.mySpeed * Time.deltaTime, 0.0f, Space.Self);
         if (this.transform.name == "Gargoyle spike(Clone)")
            this.transform.Translate(0.0f, -this.mySpeed * Time.deltaTime, 0.0f, Space.Self);
         // After the gargoyle has its arrow hit, later arrows lose their renderer and collider;
         // before that, their collider stays on.
         if (Application.loadedLevelName == "World2Level10" && this.transform.name == "Shooting arrow(Clone)" && this.gargoyleScript.arrowHit)
         {
            this.transform.GetComponent<Renderer>().enabled = false;
            this.transform.GetComponent<Collider2D>().enabled = false;
         }
         if (Application.loadedLevelName == "World2Level10" && this.transform.name == "Shooting arrow(Clone)" && !this.gargoyleScript.arrowHit)
            this.transform.GetComponent<Collider2D>().enabled = true;
      }
      // Before the player starts, the spike is parked at x 1000, out of play.
      if (GameRulesScript.playerHasStarted || GameRulesScript.levelHasEnded || !(this.transform.name == "Gargoyle spike(Clone)"))
         return;
      Vector3 position = this.transform.position;
      position.x = 1000;
      this.transform.position = position;
   }

   public virtual void OnTriggerStay2D(Collider2D other)
   {
      // Ground hides the projectile unless the ground object is the barrel that shoots it. A
      // hidden projectile keeps moving but deals no damage.
      if (other.CompareTag("Ground") && other.name != "Barrel shooting arrows")
         this.mySpriteRenderer.enabled = false;
      // This runs on every frame of contact, but a hit still needs IAmHurtTimer at zero and the
      // sprite enabled.
      if (other.name == "Dragon" && ((PlayerScript) other.GetComponent(typeof(PlayerScript))).IAmHurtTimer == 0 && this.mySpriteRenderer.enabled)
      {
         if (GameRulesScript.soundsOn)
            this.GetComponent<AudioSource>().Play();
         ((PlayerScript) other.transform.GetComponent(typeof(PlayerScript))).mouthOpenTimer = Time.time;
         ((PlayerScript) other.GetComponent(typeof(PlayerScript))).IAmHurtTimer = Time.time;
         ((PlayerScript) other.GetComponent(typeof(PlayerScript))).health = ((PlayerScript) other.GetComponent(typeof(PlayerScript))).health - 1;
         ((PlayerScript) other.GetComponent(typeof(PlayerScript))).haveIHurtMyself = true;
         this.mySpriteRenderer.enabled = false;
      }
      if (!(other.name == "Dragon head collider") || ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).IAmHurtTimer != 0 || !this.mySpriteRenderer.enabled)
         return;
      if (GameRulesScript.soundsOn)
         this.GetComponent<AudioSource>().Play();
      ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).mouthOpenTimer = Time.time;
      ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).IAmHurtTimer = Time.time;
      ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).health = ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).health - 1;
      ((PlayerScript) other.transform.parent.GetComponent(typeof(PlayerScript))).haveIHurtMyself = true;
      this.mySpriteRenderer.enabled = false;
   }
   private int mySpeed;
   private SpriteRenderer mySpriteRenderer;
   private GargoyleScript gargoyleScript;
}
