/*
 * Tints and shows or hides one of four navigation arrow sprites each frame, choosing its behavior
 * by the GameObject's name and reading the static world, level and levelFinished values on
 * GameRulesScript. The left and right arrows take the current world's tint, while the up arrow
 * takes the tint of the world before and the down arrow that of the world after. The right and
 * down arrows also blink while levelFinished is set, then clear that shared static flag. Start
 * must run before Update, since it caches the sprite renderer and seeds the blink timer.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeColorScript : MonoBehaviour
{
    private SpriteRenderer mySpriteRenderer;
    /// <summary>
    /// Time of the last blink step; a new step only counts once more than 0.3 seconds have passed
    /// since it.
    /// </summary>
    private float flashArrowTimer;
    /// <summary>
    /// Counts blink steps: the arrow is shown on even values and hidden on 1, 3 and 5, and going
    /// past 6 ends the blink.
    /// </summary>
    private int flashArrowState;
    
    public void Start()
    {
        // The SpriteRenderer is itself a Renderer, so the GetComponent<Renderer>() calls below
        // toggle this same sprite's visibility.
        mySpriteRenderer = (SpriteRenderer) GetComponent(typeof(SpriteRenderer));
        flashArrowTimer = Time.time;
    }
    
    public void Update()
    {
        // Names are matched exactly; an object with any other name gets no change at all.
        if (transform.name == "Arrow left")
        {
            // Special case -- not setting color, but showing/hiding arrow
            if (GameRulesScript.selectedLevelNumber == 1 && mySpriteRenderer.GetComponent<Renderer>().enabled == true)
                mySpriteRenderer.GetComponent<Renderer>().enabled = false;
            
            // A level number below 1 matches neither check, so the arrow keeps whatever visibility
            // it had.
            if (GameRulesScript.selectedLevelNumber > 1 && mySpriteRenderer.GetComponent<Renderer>().enabled == false)
                mySpriteRenderer.GetComponent<Renderer>().enabled = true;
            
            // Each Vector4 converts to an RGBA Color; a world number outside 1 to 3 leaves the
            // color as it was.
            if (GameRulesScript.selectedWorldNumber == 1)
            {
                mySpriteRenderer.color = new Vector4(0.7f, 1f, 0.4f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 2)
            {
                mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 3)
            {
                mySpriteRenderer.color = new Vector4(1f, 0.4f, 0.6f, 1f);
            }
        }
        
        // The last level is 10 in worlds 1 and 2 but 5 in world 3, so the arrow hides on that
        // level and shows below it.
        if (transform.name == "Arrow right")
        {
            // Special case -- not setting color, but showing/hiding arrow
            if (GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber == 10 && mySpriteRenderer.GetComponent<Renderer>().enabled == true || GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && mySpriteRenderer.GetComponent<Renderer>().enabled == true)
                mySpriteRenderer.GetComponent<Renderer>().enabled = false;
            
            if (GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber < 10 && mySpriteRenderer.GetComponent<Renderer>().enabled == false || GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5 && mySpriteRenderer.GetComponent<Renderer>().enabled == false)
                mySpriteRenderer.GetComponent<Renderer>().enabled = true;
            
            if (GameRulesScript.selectedWorldNumber == 1)
            {
                mySpriteRenderer.color = new Vector4(0.7f, 1f, 0.4f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 2)
            {
                mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 3)
            {
                mySpriteRenderer.color = new Vector4(1f, 0.4f, 0.6f, 1f);
            }
            
            // Same condition as the show check above, so blinking only happens while a next level
            // exists.
            if (GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3 || GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3)
            {
                // The timer only moves while levelFinished is set, so if the flag turns on long
                // after the last step, the first frame already advances the state from 0 to 1.
                if (GameRulesScript.levelFinished && Time.time - flashArrowTimer > 0.3f)
                {
                    flashArrowTimer = Time.time;
                    flashArrowState++;
                }

                // Flash the arrow if level has passed
                if (GameRulesScript.levelFinished && flashArrowState == 0 || flashArrowState == 2 || flashArrowState == 4 || GameRulesScript.levelFinished && flashArrowState == 6)
                    mySpriteRenderer.GetComponent<Renderer>().enabled = true;
                if (flashArrowState == 1 || flashArrowState == 3 || flashArrowState == 5)
                    mySpriteRenderer.GetComponent<Renderer>().enabled = false;
                // Resets the count once the flag is cleared, so the next finished level blinks
                // from the start.
                if (GameRulesScript.levelFinished == false && flashArrowState > 0)
                    flashArrowState = 0;
                // After seven steps of just over 0.3 seconds each, about 2.1 seconds in all, the
                // blink ends; clearing the flag also stops further stepping.
                if (GameRulesScript.levelFinished && flashArrowState > 6)
                {
                    // This repeats the guard of the enclosing block, so here it always holds and
                    // the arrow ends visible.
                    if (GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber < 10 || GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5)
                        mySpriteRenderer.GetComponent<Renderer>().enabled = true;
                    GameRulesScript.levelFinished = false;
                }
            }
        }
        
        // Hidden in world 1 and shown in higher worlds; world 1 sets no tint.
        if (transform.name == "Arrow up")
        {
            // Special case -- not setting color, but showing/hiding arrow
            if (GameRulesScript.selectedWorldNumber == 1 && mySpriteRenderer.GetComponent<Renderer>().enabled == true)
                mySpriteRenderer.GetComponent<Renderer>().enabled = false;
            
            if (GameRulesScript.selectedWorldNumber > 1 && mySpriteRenderer.GetComponent<Renderer>().enabled == false)
                mySpriteRenderer.GetComponent<Renderer>().enabled = true;
            
            if (GameRulesScript.selectedWorldNumber == 2)
            {
                mySpriteRenderer.color = new Vector4(0.7f, 1f, 0.4f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 3)
            {
                mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1f, 1f);
            }
        }
        
        // Shown in worlds 1 and 2 and hidden above them; world 3 sets no tint.
        if (transform.name == "Arrow down")
        {
            if (GameRulesScript.selectedWorldNumber == 1)
            {
                mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1f, 1f);
            }
            
            if (GameRulesScript.selectedWorldNumber == 2)
            {
                mySpriteRenderer.color = new Vector4(1f, 0.4f, 0.6f, 1f);
            }
            
            // Special case -- not setting color, but showing/hiding arrow
            if (GameRulesScript.selectedWorldNumber > 2 && mySpriteRenderer.GetComponent<Renderer>().enabled == true)
                mySpriteRenderer.GetComponent<Renderer>().enabled = false;
            
            if (GameRulesScript.selectedWorldNumber <= 2 && mySpriteRenderer.GetComponent<Renderer>().enabled == false)
                mySpriteRenderer.GetComponent<Renderer>().enabled = true;
            
            // The down arrow blinks on level 10, where the right arrow is hidden and cannot blink,
            // so the two blink blocks never apply to the same world and level.
            if (GameRulesScript.selectedLevelNumber == 10)
            {
                if (GameRulesScript.levelFinished && Time.time - flashArrowTimer > 0.3f)
                {
                    flashArrowTimer = Time.time;
                    flashArrowState++;
                }

                // Flash the arrow if level has passed
                if (GameRulesScript.levelFinished && flashArrowState == 0 || flashArrowState == 2 || flashArrowState == 4 || GameRulesScript.levelFinished && flashArrowState == 6)
                    mySpriteRenderer.GetComponent<Renderer>().enabled = true;
                if (flashArrowState == 1 || flashArrowState == 3 || flashArrowState == 5)
                    mySpriteRenderer.GetComponent<Renderer>().enabled = false;
                // At level 10 the check below cannot hold, so the arrow stays as the last even
                // step left it, visible, when the flag is cleared.
                if (GameRulesScript.levelFinished && flashArrowState > 6)
                {
                    if (GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber < 10 || GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5)
                        mySpriteRenderer.GetComponent<Renderer>().enabled = true;
                    GameRulesScript.levelFinished = false;
                }
            }
        }
    }
}
