/*
 * Drops an icicle when the dragon passes beneath it. The icicle hurts the dragon on contact and
 * hides after it hits the ground or deals damage. Update starts and speeds up the fall and returns
 * the icicle to its start on reset; the trigger handler decides when it hides and when it deals
 * damage.
 */
using System;
using UnityEngine;

[Serializable]
public class IcicleScript : MonoBehaviour
{
   public IcicleScript()
   {
      this.droppingSpeed = 5f;
      this.addToDroppingSpeed = 5f;
   }

   public virtual void Start()
   {
      this.startPosition = this.transform.position;
      this.dragon = GameObject.Find("Dragon").transform;
      this.mySpriteRenderer = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
      this.GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
   }

   public virtual void Update()
   {
      // The drop needs the icicle to be visible and the dragon to be 1 to 5 units below it and
      // less than 2 units away sideways. While that holds, each frame sets the fall speed back to
      // 5 units per second.
      if (this.mySpriteRenderer.enabled && this.transform.position.y - this.dragon.position.y > 1 && (this.transform.position.y - this.dragon.position.y < 5 && Mathf.Max(this.transform.position.x, this.dragon.position.x) - Mathf.Min(this.transform.position.x, this.dragon.position.x) < 2))
      {
         Vector2 velocity = this.transform.GetComponent<Rigidbody2D>().velocity;
         velocity.y = -this.droppingSpeed;
         this.transform.GetComponent<Rigidbody2D>().velocity = velocity;
      }
      if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
      {
         Vector2 velocity = this.transform.GetComponent<Rigidbody2D>().velocity;
         velocity.y = 0;
         this.transform.GetComponent<Rigidbody2D>().velocity = velocity;
         // startPosition is a Vector2, so z becomes 0 here.
         this.transform.position = this.startPosition;
         this.mySpriteRenderer.enabled = true;
      }
      // While falling, speed grows by 5 units per second each second, so it goes from 5 to 6 in
      // 0.2 seconds once it is out of range.
      if (this.transform.GetComponent<Rigidbody2D>().velocity.y >= 0)
         return;
      Vector2 fallingVelocity = this.transform.GetComponent<Rigidbody2D>().velocity;
      fallingVelocity.y -= this.addToDroppingSpeed * Time.deltaTime;
      this.transform.GetComponent<Rigidbody2D>().velocity = fallingVelocity;
   }

   public virtual void OnTriggerEnter2D(Collider2D other)
   {
      // Ground hides the icicle only while it is falling. A hidden icicle cannot drop again until
      // reset, because the drop check needs the sprite enabled.
      if (other.CompareTag("Ground") && this.transform.GetComponent<Rigidbody2D>().velocity.y < 0)
         this.mySpriteRenderer.enabled = false;
      // Damage applies only while IAmHurtTimer is zero. Setting it to Time.time blocks further
      // hits that use this same check, and hiding the icicle stops it from hitting twice.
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
      // The head collider's PlayerScript is on its parent, so the same damage is applied there.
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
   private Transform dragon;
   private SpriteRenderer mySpriteRenderer;
   private Vector2 startPosition;
   private float droppingSpeed;
   private float addToDroppingSpeed;
}
