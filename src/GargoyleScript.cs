/*
 * Runs a boss that rocks back and forth and must take one spike ball hit, one arrow hit and one
 * bomb hit before its armor drops. After that it takes fireball hits until its health is gone.
 * Update handles the swing, the tint, the armor check, the death motion, the reset and the end
 * music, using the flags, hurtTimer and health that the trigger handlers set.
 */
using System;
using UnityEngine;

[Serializable]
public class GargoyleScript : MonoBehaviour
{
   public GargoyleScript()
   {
      this.rotationSpeed = 50;
      this.rotationDirection = 1;
      this.myHealth = 13;
   }

   public virtual void Start()
   {
      this.bombScript = (BombScript) GameObject.Find("Bomb").GetComponent(typeof(BombScript));
      this.mouthScript = (BarrelShootingArrowsScript) GameObject.Find("Mouth").GetComponent(typeof(BarrelShootingArrowsScript));
      // The mouth shooter stays off until the armor comes off.
      this.mouthScript.enabled = false;
      this.mySpriteRenderer = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
      this.GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
   }

   public virtual void Update()
   {
      this.transform.Rotate(0.0f, 0.0f, this.rotationSpeed * this.rotationDirection * Time.deltaTime);
      // At 50 degrees per second the swing turns back on entering 40–50 going up, or on falling
      // below 320 (about −40) going down, so it rocks between roughly −40 and 40 degrees.
      if (this.rotationDirection == 1 && (this.transform.rotation.eulerAngles.z > 40 && this.transform.rotation.eulerAngles.z < 50) || this.rotationDirection == -1 && (this.transform.rotation.eulerAngles.z < 320 && this.transform.rotation.eulerAngles.z > 50))
         this.rotationDirection *= -1;
      if (this.hurtTimer > 0)
         this.mySpriteRenderer.color = new Vector4(1f, 0.0f, 0.0f, 1f);
      // A hit stores Time.time, so the red tint lasts two seconds; fireball hits backdate it by
      // one second, which shortens this to one.
      if (this.hurtTimer > 0 && Time.time - this.hurtTimer > 2)
         this.hurtTimer = 0.0f;
      if (!this.armorRemoved && this.spikeBallHit && (this.arrowHit && this.bombHit))
      {
         this.armorRemoved = true;
         this.mouthScript.enabled = true;
      }
      // These run after the reset above, so in the frame hurtTimer returns to zero, white
      // (armored) or pink (bare) replaces red.
      if (this.hurtTimer == 0 && !this.armorRemoved)
         this.mySpriteRenderer.color = new Vector4(1f, 1f, 1f, 1f);
      if (this.hurtTimer == 0 && this.armorRemoved)
         this.mySpriteRenderer.color = new Vector4(1f, 0.55f, 0.85f, 1f);
      if (this.myHealth <= 0)
      {
         // After death the volcano rises at 2 units per second up to y −6, and the gargoyle slides
         // right up to x 26.
         if (this.volcano.position.y < -6)
         {
            Vector3 position = this.volcano.position;
            position.y += 2f * Time.deltaTime;
            this.volcano.position = position;
         }
         if (this.transform.position.x < 26)
         {
            Vector3 position = this.transform.position;
            position.x += 2f * Time.deltaTime;
            this.transform.position = position;
         }
      }
      // Before the player starts, health, flags, positions and both scripts are restored, so a
      // retry begins armored.
      if (!GameRulesScript.playerHasStarted && !GameRulesScript.levelHasEnded)
      {
         this.spikeBallHit = false;
         this.bombHit = false;
         this.arrowHit = false;
         this.myHealth = 13;
         this.hurtTimer = 0.0f;
         this.armorRemoved = false;
         Vector3 position1 = this.volcano.position;
         position1.y = -9.37f;
         this.volcano.position = position1;
         Vector3 position2 = this.transform.position;
         position2.x = 20.07f;
         this.transform.position = position2;
         this.mouthScript.enabled = false;
         this.bombScript.enabled = true;
      }
      if (this.myHealth <= 0 && this.mouthScript.enabled)
      {
         this.mouthScript.enabled = false;
         GameObject.Find("Gargoyle spike(Clone)").GetComponent<Collider2D>().enabled = false;
         GameObject.Find("Gargoyle spike(Clone)").GetComponent<Renderer>().enabled = false;
      }
      // The flag keeps the music requests to the first frame with no health left.
      if (this.myHealth > 0 || this.levelEndMusicHasBeenPlayed)
         return;
      this.levelEndMusicHasBeenPlayed = true;
      if (GameObject.Find("Music"))
         ((MusicScript) GameObject.Find("Music").GetComponent(typeof(MusicScript))).playMusic4 = true;
      if (!GameObject.Find("Music"))
         return;
      ((MusicScript) GameObject.Find("Music").GetComponent(typeof(MusicScript))).playEndLevelMusic = true;
   }

   public virtual void OnTriggerStay2D(Collider2D other)
   {
      // Each source counts once however long contact lasts, and its first contact starts the red
      // tint.
      if (other.name == "Spike ball" && !this.spikeBallHit)
      {
         this.spikeBallHit = true;
         this.hurtTimer = Time.time;
      }
      if (!(other.name == "Shooting arrow(Clone)") || this.arrowHit)
         return;
      this.arrowHit = true;
      this.hurtTimer = Time.time;
   }

   public virtual void OnTriggerEnter2D(Collider2D other)
   {
      // Fireballs do nothing while the armor is on. Each one that counts is moved far off so it
      // cannot hit again, and 13 such hits empty the health.
      if (!(other.tag == "Fireball") || !(this.transform.name != "Rotating barrel shooting arrows") || !this.armorRemoved)
         return;
      if (GameRulesScript.soundsOn)
         this.GetComponent<AudioSource>().Play();
      other.transform.position = new Vector3(1000f, 1000f, -1000f);
      this.hurtTimer = Time.time - 1f;
      this.myHealth--;
   }
   private SpriteRenderer mySpriteRenderer;
   private int rotationSpeed;
   private int rotationDirection;
   private bool armorRemoved;
   private int myHealth;
   private BarrelShootingArrowsScript mouthScript;
   private BombScript bombScript;
   private bool levelEndMusicHasBeenPlayed;
   public bool bombHit;
   public float hurtTimer;
   public Transform volcano;
   public bool spikeBallHit;
   public bool arrowHit;
}
