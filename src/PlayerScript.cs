/*
 * Drives the player dragon every frame. Touch, mouse or key input becomes fly and fire flags. The
 * fly flag turns the Rigidbody2D by changing its angular velocity, and each frame adds forward
 * force along the dragon's facing. Sprites are picked from tail, wing and mouth state. Until
 * GameRulesScript.playerHasStarted is set, the dragon is pinned to startPosition and stays
 * kinematic; once it is set, physics takes over. When health reaches zero, the dragon is reset to
 * its start pose, and the timer digits and health are copied back from latestCheckpoint's
 * CheckpointScript. Three fireball objects are reused in turn instead of being created for each
 * shot.
 */
using UnityEngine;

[System.Serializable]
public class PlayerScript : MonoBehaviour
{
    /// <summary>
    /// Forward force factor, multiplied by Time.deltaTime in the AddForce call. It is 0 until the
    /// first started frame assigns 25000 after that call, so the first started frame adds no
    /// thrust.
    /// </summary>
    private float speed = 0;
    /// <summary>
    /// 1 adds positive (counter-clockwise) angular velocity and -1 adds negative. It is set from
    /// the heading when a fly press is latched, or by the arrow keys, and reset to 1 on respawn.
    /// </summary>
    private int rotationDirection = 1;
    private SpriteRenderer mySpriteRenderer;
    /// <summary>
    /// Tail pose, one of "Straigth", "Up" or "Down". The sprite selection compares these strings
    /// exactly, so the spelling must match in every place.
    /// </summary>
    private string stateTail = "Straigth";
    /// <summary>
    /// Flips between 1 and -1 every 0.25 s to alternate the wing sprites.
    /// </summary>
    private int stateWingsUp = 1;
    private float wingFlapTimer = 0;
    private float firebreathTimer = 0;
    /// <summary>
    /// Needs at least 13 entries: indices 0 to 11 come from wing, tail and mouth state, and index
    /// 12 is shown during a flip.
    /// </summary>
    public Sprite[] dragonSprites;
    /// <summary>
    /// Set to a prefab in the inspector. Start replaces it with a spawned instance, and fireball2
    /// and fireball3 are cloned from that instance.
    /// </summary>
    public Transform fireball;
    private Transform fireball2, fireball3;
    /// <summary>
    /// Which of the three fireballs (1 to 3) the next shot reuses.
    /// </summary>
    private int whichFireball = 1;
    /// <summary>
    /// 0 means the mouth is closed. Firing stores Time.time − 1, and the value is cleared once more
    /// than 1.3 s have passed since that stamp, so the mouth stays open about 0.3 s.
    /// </summary>
    public float mouthOpenTimer = 0;
    /// <summary>
    /// Any value at or below 0 runs the respawn block at the end of the started branch, which
    /// reloads health from the checkpoint.
    /// </summary>
    public int health = 3;
    private Vector2 screenSize;
    /// <summary>
    /// The respawn block reads CheckpointScript from this object without checking, so it must
    /// always reference an object that carries one.
    /// </summary>
    public Transform latestCheckpoint;
    public bool haveIHurtMyself;
    /// <summary>
    /// Time stamp of the last hurt; any non-zero value tints the sprite for 1.5 s.
    /// </summary>
    public float IAmHurtTimer;
    private bool flyButtonDown;
    private bool fireButtonDown;
    /// <summary>
    /// Edge latch for turning. A turn direction is chosen only while this is true, and choosing
    /// clears it, so holding fly keeps one direction until input is released or a touch lands on
    /// the left half.
    /// </summary>
    private bool flyButtonWasUp = false;
    /// <summary>
    /// Cleared when the retry corner kills the dragon, so that the same held touch cannot also hit
    /// the choose-level corner right after respawn. It is set again once input is released.
    /// </summary>
    private bool retryButtonWasUp = true;
    /// <summary>
    /// Time stamp of the last Y-scale flip; while it is non-zero, sprite 12 is shown instead of the
    /// normal table.
    /// </summary>
    private float flipDragonTimer = 0;
    /// <summary>
    /// Last seen localScale.y. It starts at 5, the value written for facing right, and is compared
    /// each frame to detect a flip.
    /// </summary>
    private int flipDragonLastDirection = 5;
    /// <summary>
    /// Time the heading entered the left half (90° to 270°). Only one of the two heading timers is
    /// non-zero at a time.
    /// </summary>
    private float flyLeftTimer = 0;
    private float flyRightTimer = 0;
    /// <summary>
    /// Result buffer for the ground probe; overlaps beyond five are dropped.
    /// </summary>
    private Collider2D[] groundedColliders = new Collider2D[5];
    private Vector3 startPosition;

    void Start()
    {
        // Visible area in world units: the height is twice the orthographic size and the width is
        // the height times the aspect ratio. For example, size 5 at 16:9 gives 10 by about 17.8.
        screenSize.y = 2f * Camera.main.orthographicSize;
        screenSize.x = screenSize.y * Camera.main.aspect;
        // All three fireballs wait far off-screen until they are fired.
        fireball = Instantiate(fireball, new Vector3(-1000, -1000, 1000), Quaternion.identity);
        fireball2 = Instantiate(fireball, new Vector3(-1000, -1000, 1000), Quaternion.identity);
        fireball3 = Instantiate(fireball, new Vector3(-1000, -1000, 1000), Quaternion.identity);
        GameRulesScript.playerHasStarted = false;
        haveIHurtMyself = false;
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        GetComponent<AudioSource>().volume = (GameRulesScript.soundsVolume / 100) * 1.4f;
        // Captured before physics runs; both the waiting state and respawn move the dragon back
        // here.
        startPosition = transform.position;
    }


    void Update()
    {
        // fixing bug
        if (GameRulesScript.platform == "ANDROID")
        {
            // On Android, zero touches means everything is released. The touch blocks below only
            // write the flags when one or two touches exist, so this is where they are cleared and
            // both latches re-armed.
            if (Input.touchCount == 0)
            {
                flyButtonWasUp = true;
                retryButtonWasUp = true;
                flyButtonDown = false;
                fireButtonDown = false;
            }
        }

        if (GameRulesScript.platform == "WEB")
        {
            // On web, fly is released when no left button or arrow is held. The fire flag is not
            // cleared here because the web block recomputes it on every started frame.
            if (!Input.GetMouseButton(0) && !Input.GetKey("left") && !Input.GetKey("right"))
            {
                flyButtonWasUp = true;
                retryButtonWasUp = true;
                flyButtonDown = false;
            }
        }
        // The start check waits 0.4 s after level load and needs input to have been released
        // first, so the press that opened the level does not also launch the dragon.
        if (GameRulesScript.playerHasStarted == false && GameRulesScript.levelHasEnded == false && Time.timeSinceLevelLoad > 0.4f && flyButtonWasUp == true)
        {
            if (Input.touchCount > 0)
            {
                // The start zone is the right half and lower two thirds of the screen, the same
                // area as the fly button, so the first fly tap also starts play.
                if (Input.GetTouch(0).position.x > Screen.width / 2)
                {
                    if (Input.GetTouch(0).position.y < Screen.height / 1.5f)
                    {
                        GameRulesScript.playerHasStarted = true;
                    }
                }
            }
            if (Input.GetKeyDown("left") == true || Input.GetKeyDown("right") == true)
            {
                GameRulesScript.playerHasStarted = true;
            }
            if (GameRulesScript.platform == "WEB")
            {
                // Because && binds tighter than ||, this is a left click anywhere except the
                // top-right corner (x at least width/1.1 and y at least height/1.3). That corner
                // is kept for the choose-level and retry button.
                if (Input.GetMouseButtonDown(0) && Input.mousePosition.x < Screen.width / 1.1f || GameRulesScript.platform == "WEB" && Input.GetMouseButtonDown(0) && Input.mousePosition.y < Screen.height / 1.3f)
                {
                    GameRulesScript.playerHasStarted = true;
                }
            }

            // starting the game
            if (GameRulesScript.playerHasStarted == true)
            {
                // Physics is enabled only here; the respawn block makes the body kinematic again.
                transform.GetComponent<Rigidbody2D>().isKinematic = false;

            }
            // resetting position of dragon while ChooseLevel
            transform.position = startPosition;
            // While waiting, the dragon is re-pinned every frame, and any fireball still in flight
            // is moved out of view at x = 1000.
            fireball.position = new Vector3(1000, fireball.position.y, fireball.position.z);
            fireball2.position = new Vector3(1000, fireball2.position.y, fireball2.position.z);
            fireball3.position = new Vector3(1000, fireball3.position.y, fireball3.position.z);
        }



        // Choose level button
        if (GameRulesScript.playerHasStarted == false)
        {
            // The choose-level corner on touch is x above 2/3 of the width and y above 2/3 of the
            // height, accepted only before start and while the retry latch is up. The scene must
            // contain an object named "Fade" with a FadeScript.
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).position.x > Screen.width / 1.5f)
                {
                    if (Input.GetTouch(0).position.y > Screen.height / 1.5f && retryButtonWasUp == true)
                    {
                        GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = "ChooseLevel";
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;
                    }
                }
            }

        }



        // Escape for WEB clicker
        if (Input.GetKeyDown(KeyCode.Escape) && GameRulesScript.platform == "WEB")
        {
            // Escape is ignored during the first 0.4 s after load, matching the start delay.
            if (Time.timeSinceLevelLoad > 0.4f)
            {
                GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = "ChooseLevel";
                GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
                GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;
            }
        }
        //ChooseLEvel web
        if(GameRulesScript.playerHasStarted == false)
        {
            if (GameRulesScript.platform == "WEB" && Input.GetMouseButtonDown(0))
            {
                // The web choose-level corner is x above 5/6 of the width and y above height/1.3.
                if (Input.mousePosition.x > Screen.width - (Screen.width / 6))
                {
                    if (Input.mousePosition.y > Screen.height / 1.3f && retryButtonWasUp == true)
                    {
                        GameObject.Find("Fade").GetComponent<FadeScript>().loadLevelName = "ChooseLevel";
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeOut = true;
                        GameObject.Find("Fade").GetComponent<FadeScript>().fadeIn = false;
                    }
                }
            }
        }

        if (GameRulesScript.playerHasStarted == true)
        {

            // RBUTTON
            if (Input.touchCount == 1)
            {
                // With one touch, the lower two thirds of the screen are split: the right half is
                // fly and the left half is fire. A touch in the top third sets neither flag.
                if (Input.GetTouch(0).position.x > Screen.width / 2 && Input.GetTouch(0).position.y < Screen.height / 1.5f)
                {
                    flyButtonDown = true;
                }
                else
                {
                    flyButtonDown = false;
                }

                if (Input.GetTouch(0).position.x < Screen.width / 2 && Input.GetTouch(0).position.y < Screen.height / 1.5f)
                {
                    fireButtonDown = true;
                }
                else
                {
                    fireButtonDown = false;
                }

                // A touch on the left half re-arms the turn latch, so firing between turns lets
                // the next fly press pick a new direction from the heading.
                if (Input.GetTouch(0).position.x < Screen.width / 2)
                {
                    { flyButtonWasUp = true; }
                }

                // Kill dragon when retry button hit
                if (GameRulesScript.playerHasStarted == true)
                {


                    // The retry corner uses the same area as the choose-level corner. Setting
                    // health to 0 sends the dragon through the respawn block later in this same
                    // frame.
                    if (Input.GetTouch(0).position.x > Screen.width / 1.5f)
                    {
                        if (Input.GetTouch(0).position.y > Screen.height / 1.5f)
                        {
                            retryButtonWasUp = false;
                            health = 0;
                        }
                    }
                }

            }


            // With two touches, only the lower half of the screen counts, and the flags are only
            // ever set here; they are cleared by the zero-touch reset. Both touches on the left
            // half re-arm the turn latch.
            if (Input.touchCount == 2)  // for increased speed!
            {
                if (Input.GetTouch(0).position.x > Screen.width / 2)

                {
                    if (Input.GetTouch(0).position.y < Screen.height / 2)
                    {
                        flyButtonDown = true;
                    }
                }

                if (Input.GetTouch(0).position.x < Screen.width / 2)
                {
                    if (Input.GetTouch(0).position.y < Screen.height / 2)
                    {
                        fireButtonDown = true;
                    }
                }

                if (Input.GetTouch(1).position.x > Screen.width / 2)

                {
                    if (Input.GetTouch(1).position.y < Screen.height / 2)
                    {
                        flyButtonDown = true;
                    }
                }

                if (Input.GetTouch(1).position.x < Screen.width / 2)
                {
                    if (Input.GetTouch(1).position.y < Screen.height / 2)
                    {
                        fireButtonDown = true;
                    }
                }

                if (Input.GetTouch(0).position.x < Screen.width / 2)
                {
                    if (Input.GetTouch(1).position.x < Screen.width / 2)
                    {
                        { flyButtonWasUp = true; }
                    }
                }
            }

            //WEB

            if (GameRulesScript.platform == "WEB")
            {
                // This uses the same corner exclusion as the start check. Left click or a held
                // arrow means fly; right click, x, c or space means fire.
                if ((Input.GetMouseButton(0) && Input.mousePosition.x < Screen.width / 1.1f || Input.GetMouseButton(0) && Input.mousePosition.y < Screen.height / 1.3f || Input.GetKey("left") || Input.GetKey("right")))
                {

                    flyButtonDown = true;
                }
                else
                {
                    flyButtonDown = false;
                }

                if ((Input.GetMouseButton(1) && Input.mousePosition.x < Screen.width / 1.1f || Input.GetMouseButton(1) && Input.mousePosition.y < Screen.height / 1.3f || Input.GetKey("x") || Input.GetKey("c") || Input.GetKey("space")))
                {

                    fireButtonDown = true;
                }
                else
                {
                    fireButtonDown = false;
                }

                // Kill dragon when retry button hit
                if (GameRulesScript.playerHasStarted == true & Input.GetMouseButtonDown(0))
                {


                    // A left click in the top-right corner (x above width/1.1, y above height/1.3)
                    // kills the dragon so it respawns.
                    if (Input.mousePosition.x > Screen.width / 1.1f)

                        if (Input.mousePosition.y > Screen.height / 1.3f)
                        {
                            retryButtonWasUp = false;
                            health = 0;
                        }


                }
            }

            // The direction is chosen from the heading. A z angle in (0, 90] or (270, 360] faces
            // right and gets +1; a z angle in (90, 270] faces left and gets -1, which also lifts
            // the nose when flying left. For example, z = 300 (nose down, facing right) gives +1.
            // At exactly z = 0, neither branch matches and the previous direction stays.
            if (flyButtonDown == true & flyButtonWasUp == true & transform.rotation.eulerAngles.z > 0 && transform.rotation.eulerAngles.z <= 90 || flyButtonDown == true & flyButtonWasUp == true & transform.rotation.eulerAngles.z > 270 && transform.rotation.eulerAngles.z <= 360)
            {
                flyButtonWasUp = false;
                rotationDirection = 1;
            }
            if (flyButtonDown == true & flyButtonWasUp == true)

                if (transform.rotation.eulerAngles.z > 90)
                {
                    if (transform.rotation.eulerAngles.z <= 270)
                    {
                        flyButtonWasUp = false;
                        rotationDirection = -1;
                    }
                }

            // for Left and Right to work at every angle

            if (flyButtonDown == true)
            {

                // Held arrow keys override the heading rule every frame and ignore the latch: left
                // gives +1 and right gives -1.
                if (GameRulesScript.platform == "WEB" && Input.GetKey("left"))

                {
                    rotationDirection = 1;
                }
                if (GameRulesScript.platform == "WEB" && Input.GetKey("right"))
                {
                    rotationDirection = -1;
                }
                // Angular velocity ramps at 800 degrees per second squared, and only while its
                // size is below 120. At 60 fps one frame adds about 13.3, so the last step can
                // pass 120 slightly.
                if (rotationDirection == 1 && transform.GetComponent<Rigidbody2D>().angularVelocity < 120)

                {
                    transform.GetComponent<Rigidbody2D>().angularVelocity = transform.GetComponent<Rigidbody2D>().angularVelocity + 800 * rotationDirection * Time.deltaTime;
                }
                if (rotationDirection == -1 && transform.GetComponent<Rigidbody2D>().angularVelocity > -120)

                {
                    transform.GetComponent<Rigidbody2D>().angularVelocity = transform.GetComponent<Rigidbody2D>().angularVelocity + 800 * rotationDirection * Time.deltaTime;
                }

            }
            // CONTROLS



            //fireball



            if (fireButtonDown)
            {
                // Holding fire shoots at most once every 0.3 s. The shot appears 1.5 units ahead
                // and 0.1 units up along the dragon's own axes. Its old velocity is zeroed so a
                // reused ball carries no earlier motion, then a force of 1000 is added along the
                // dragon's facing.
                if (Time.time - firebreathTimer > 0.3f)
                {
                    if (whichFireball == 1)

                    {
                        fireball.position = transform.position + transform.right * 1.5f + transform.up * 0.1f;
                        fireball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        fireball.GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);

                    }
                    if (whichFireball == 2)

                    {
                        fireball2.position = transform.position + transform.right * 1.5f + transform.up * 0.1f;
                        fireball2.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        fireball2.GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);

                    }
                    if (whichFireball == 3)

                    {
                        fireball3.position = transform.position + transform.right * 1.5f + transform.up * 0.1f;
                        fireball3.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        fireball3.GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);

                    }

                    // The three fireballs cycle 1, 2, 3, 1, so a fourth shot takes over the oldest
                    // ball.
                    whichFireball++;
                    if (whichFireball == 4)
                    {
                        whichFireball = 1;
                    }

                    mouthOpenTimer = Time.time - 1f;
                    firebreathTimer = Time.time;
                    if (GameRulesScript.soundsOn == true)
                    {
                        GetComponent<AudioSource>().Play();
                    }
                }
            }
            // animations



            //tail up
            if (transform.GetComponent<Rigidbody2D>().angularVelocity >= -30)
            {
                if (transform.GetComponent<Rigidbody2D>().angularVelocity <= 30)
                    stateTail = "Straigth";
            }
            if (transform.GetComponent<Rigidbody2D>().angularVelocity > 30)
            {
                if (transform.GetComponent<Rigidbody2D>().velocity.x >= 1)
                {
                    stateTail = "Up";
                }
            }
            if (transform.GetComponent<Rigidbody2D>().angularVelocity < -30)
            {
                if (transform.GetComponent<Rigidbody2D>().velocity.x >= 1)
                {
                    stateTail = "Down";
                }
            }


            //tail down
            if (transform.GetComponent<Rigidbody2D>().angularVelocity > 30)

                if (transform.GetComponent<Rigidbody2D>().velocity.x < -1)
                {
                    stateTail = "Down";
                }

            if (transform.GetComponent<Rigidbody2D>().angularVelocity < -30)
                if (transform.GetComponent<Rigidbody2D>().velocity.x < -1)
                {
                    stateTail = "Up";
                }

            //accelerate

            transform.GetComponent<Rigidbody2D>().AddForce(transform.right * Time.deltaTime * speed);




            //Textures
            if (flipDragonTimer == 0)
            {
                // wings down

                if (mouthOpenTimer == 0)
                {
                    // Mouth closed: wings 1 shows indices 0, 1 and 2 for Straigth, Up and Down,
                    // and wings -1 shows 3, 4 and 5.
                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Straigth") mySpriteRenderer.sprite = dragonSprites[0];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Straigth") mySpriteRenderer.sprite = dragonSprites[3];
                    }

                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Up") mySpriteRenderer.sprite = dragonSprites[1];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Up") mySpriteRenderer.sprite = dragonSprites[4];
                    }

                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Down") mySpriteRenderer.sprite = dragonSprites[2];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Down") mySpriteRenderer.sprite = dragonSprites[5];
                    }

                    // mouthOpen


                }
                else
                {
                    // Mouth open: wings 1 shows indices 9, 10 and 11 for Straigth, Up and Down,
                    // and wings -1 shows 7, 8 and 6.
                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Straigth") mySpriteRenderer.sprite = dragonSprites[9];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Straigth") mySpriteRenderer.sprite = dragonSprites[7];
                    }

                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Up") mySpriteRenderer.sprite = dragonSprites[10];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Up") mySpriteRenderer.sprite = dragonSprites[8];
                    }

                    if (stateWingsUp == 1)
                    {
                        if (stateTail == "Down") mySpriteRenderer.sprite = dragonSprites[11];
                    }

                    if (stateWingsUp == -1)
                    {
                        if (stateTail == "Down") mySpriteRenderer.sprite = dragonSprites[6];
                    }
                }
            }
            if (flipDragonTimer > 0) mySpriteRenderer.sprite = dragonSprites[12];
            //wingFlap

            speed = 25000;


            // The wings toggle every 0.25 s, so a full flap cycle takes 0.5 s.
            if (Time.time - wingFlapTimer > 0.25f)
            {
                stateWingsUp = stateWingsUp * -1;
                wingFlapTimer = Time.time;
            }

            // The heading must stay in one half for more than 0.2 s before localScale.y becomes -5
            // (left) or 5 (right), which keeps the sprite upright. For example, crossing from z =
            // 80 to z = 100 at time t stamps flyLeftTimer = t, and the scale flips only if the
            // dragon is still past 90 after t + 0.2.
            if (transform.rotation.eulerAngles.z >= 90)
            {
                if (transform.rotation.eulerAngles.z <= 270)
                {
                    if (flyLeftTimer == 0)
                    {
                        flyLeftTimer = Time.time;
                        flyRightTimer = 0;
                    }
                }
            }

            if (transform.rotation.eulerAngles.z >= 0 && transform.rotation.eulerAngles.z < 90 && flyRightTimer == 0 || transform.rotation.eulerAngles.z <= 360 && transform.rotation.eulerAngles.z > 270 && flyRightTimer == 0)
            {
                flyRightTimer = Time.time;
                flyLeftTimer = 0;
            }

            if (flyLeftTimer > 0)
            {
                if (Time.time - flyLeftTimer > 0.2f)
                {
                    transform.localScale = new Vector3(transform.localScale.x, -5, transform.localScale.z);
                }
            }

            if (flyRightTimer > 0)
            {
                if (Time.time - flyRightTimer > 0.2f)
                {
                    transform.localScale = new Vector3(transform.localScale.x, 5, transform.localScale.z);
                }
            }


            //Autoland
            int countCollidersFound = Physics2D.OverlapAreaNonAlloc(new Vector2(transform.position.x - 0.1f, transform.position.y - 0.5f),
                                     new Vector2(transform.position.x + 0.1f, transform.position.y - 0.7f), groundedColliders);

            // The probe box is 0.2 wide and lies between 0.5 and 0.7 below the dragon's centre.
            // Only the first collider found is checked for the Ground tag. While grounded,
            // gravityScale shrinks by 5 × deltaTime of itself each frame, about 8% per frame at 60
            // fps.
            if (countCollidersFound != 0)
            {
                if (groundedColliders[0].CompareTag("Ground"))
                {
                    if (transform.GetComponent<Rigidbody2D>().gravityScale > 0)
                    {
                        transform.GetComponent<Rigidbody2D>().gravityScale = transform.GetComponent<Rigidbody2D>().gravityScale - (transform.GetComponent<Rigidbody2D>().gravityScale * 5 * Time.deltaTime);
                    }
                }

            }

            //flip timer
            if (flipDragonLastDirection != transform.localScale.y)
            {
                // Any change in Y scale starts the 0.15 s flip frame. The stored value keeps the
                // same flip from being counted twice.
                flipDragonTimer = Time.time;
                flipDragonLastDirection = (int)transform.localScale.y;
            }

            if (flipDragonTimer > 0)
            {
                if (Time.time - flipDragonTimer >= 0.15f) flipDragonTimer = 0;
            }

            if (mouthOpenTimer != 0)
            {
                // The mouth closes once more than 1.3 s have passed since the stamp, which is
                // about 0.3 s after the shot.
                if (Time.time - mouthOpenTimer > 1.3f) mouthOpenTimer = 0;
            }

            //Rotate
            if (transform.rotation.eulerAngles.z > 0)
            {
                // Nose up (0° to 180°) raises gravityScale by 9 per second, up to 60. Nose down
                // lowers it by 20 per second, down to 2. For example, climbing for 2 s adds 18.
                if (transform.rotation.eulerAngles.z < 180)
                {
                    if (transform.GetComponent<Rigidbody2D>().gravityScale < 60)
                    {
                        transform.GetComponent<Rigidbody2D>().gravityScale = transform.GetComponent<Rigidbody2D>().gravityScale + 9 * Time.deltaTime;
                    }
                }
            }
            if (transform.rotation.eulerAngles.z > 180)
            {
                if (transform.rotation.eulerAngles.z <= 360)
                {
                    if (transform.GetComponent<Rigidbody2D>().gravityScale > 2)
                    {
                        transform.GetComponent<Rigidbody2D>().gravityScale = transform.GetComponent<Rigidbody2D>().gravityScale - 20 * Time.deltaTime;
                    }
                }
            }
            // auto rotate
            if (flyButtonDown == false)
            {
                // Without fly held, the nose is pushed back toward level at 550 degrees per second
                // squared, with no cap. Headings in (0, 90] or (250, 360] get negative angular
                // velocity, and headings in (90, 290] get positive. Between 250 and 290 both
                // branches run and cancel.
                if (transform.rotation.eulerAngles.z > 0 && transform.rotation.eulerAngles.z <= 90 || transform.rotation.eulerAngles.z <= 360 && transform.rotation.eulerAngles.z > 250)
                {
                    transform.GetComponent<Rigidbody2D>().angularVelocity = transform.GetComponent<Rigidbody2D>().angularVelocity - 550 * Time.deltaTime;
                }

                if (transform.rotation.eulerAngles.z > 90)
                {
                    if (transform.rotation.eulerAngles.z <= 290)
                    {
                        transform.GetComponent<Rigidbody2D>().angularVelocity = transform.GetComponent<Rigidbody2D>().angularVelocity + 550 * Time.deltaTime;
                    }
                }


            }
            // Kill dragon if x,y transform out of bounds
            if (GameRulesScript.selectedLevelName != "World2Level6" && GameRulesScript.selectedLevelName != "World2Level4")        // for air-balloon level and wheel of misfortune level
            {
                // Outside the two named levels, the dragon dies beyond ±80 on x, below -85 or
                // above 80 on y. World2Level4 has the wider box below, and World2Level6 has no
                // bounds check.
                if (transform.position.x < -80 || transform.position.y < -85 || transform.position.x > 80 || transform.position.y > 80)
                {
                    health = 0;
                }
            }
            // platform for special occasions

            if (GameRulesScript.selectedLevelName == "World2Level4")
            {
                if (transform.position.x < -80 || transform.position.y < -100 || transform.position.x > 120 || transform.position.y > 80)
                {
                    health = 0;
                }
            }


            //health
            if (health <= 0)
            {
                // Respawn stops play and makes the body kinematic, so the waiting branch pins the
                // dragon to startPosition from the next frame on. The four time digits on the
                // TimeScript of the object named "Colon" and the health both come from the
                // checkpoint.
                GameRulesScript.playerHasStarted = false;
                transform.GetComponent<Rigidbody2D>().isKinematic = true;
                transform.position = startPosition;

                // checkpoints
                GameObject.Find("Colon").transform.GetComponent<TimeScript>().time1Number = latestCheckpoint.GetComponent<CheckpointScript>().time1NumberWhenCheckpoint;
                GameObject.Find("Colon").transform.GetComponent<TimeScript>().time2Number = latestCheckpoint.GetComponent<CheckpointScript>().time2NumberWhenCheckpoint;
                GameObject.Find("Colon").transform.GetComponent<TimeScript>().time3Number = latestCheckpoint.GetComponent<CheckpointScript>().time3NumberWhenCheckpoint;
                GameObject.Find("Colon").transform.GetComponent<TimeScript>().time4Number = latestCheckpoint.GetComponent<CheckpointScript>().time4NumberWhenCheckpoint;
                health = latestCheckpoint.GetComponent<CheckpointScript>().dragonHealthWhenCheckpoint;
                haveIHurtMyself = false;
                IAmHurtTimer = 0;
                mySpriteRenderer.color = new Vector4(1, 1, 1, 1);

                // hatching defines latest checkpoint
                latestCheckpoint.GetComponent<CheckpointScript>().dragonHatchedHere = true;

                mySpriteRenderer.sprite = dragonSprites[5];
                rotationDirection = 1;
                transform.rotation = Quaternion.Euler(Vector3.zero);
                // Scale and flipDragonLastDirection are both reset to 5, so the reset pose does
                // not register as a flip.
                transform.localScale = new Vector3(transform.localScale.x, 5, transform.localScale.z);
                flipDragonLastDirection = 5;

                // reset everything
                transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                transform.GetComponent<Rigidbody2D>().angularVelocity = 0;
                // Gravity starts at 0 after respawn and builds up again only through the nose-up
                // rule or the ground decay.
                transform.GetComponent<Rigidbody2D>().gravityScale = 0;
                transform.position = startPosition;
            }

            //I Am Hurt
            if (IAmHurtTimer > 0)
            {
                // While IAmHurtTimer holds a time stamp, the sprite is tinted (1, 0.5, 0.5); after
                // 1.5 s the timer is cleared and the colour reset.
                mySpriteRenderer.color = new Vector4(1, 0.5f, 0.5f, 1);
            }

            if (IAmHurtTimer > 0)
            {
                if (Time.time - IAmHurtTimer > 1.5f)
                {
                    IAmHurtTimer = 0;
                    mySpriteRenderer.color = new Vector4(1, 1, 1, 1);
                }
            }
        }
    }
}
