/*
 * Drives the medal counter and the lock on each world's final level on the level selection screen.
 * One script sits on several objects, told apart by transform.name. Start draws the player's medal
 * total as two digit sprites and, on the "Medals" object, raises lastLevelsUnlocked when enough
 * medals and levels are reached. Update then shows either the blue texts or the lock with the
 * medal requirement, depending on the selected world and level.
 */
using UnityEngine;

public class LockLevel10Script : MonoBehaviour
{
    /// <summary>
    /// These sprites are indexed as digits: the tens and units code picks numbers[n] for digit n,
    /// so it needs entries 0 to 9.
    /// </summary>
    public Sprite[] numbers;
    private SpriteRenderer mySpriteRenderer;
    int firstNumber;
    /// <summary>
    /// Only the "Medals number 1" object writes this field, into the "Medals number 2" object's
    /// copy.
    /// </summary>
    int secondNumber;

    void Start()
    {
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        //How many medals -texts
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 9)
            firstNumber = 1;
        // The thresholds rise in order, and each later match overwrites the earlier one, so
        // firstNumber ends as the tens digit. For 37 medals the tests for 9, 19 and 29 pass but 39
        // fails, giving 3. Below 10 it stays at 0.
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 19)
                firstNumber = 2;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 29)
                firstNumber = 3;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 39)
                firstNumber = 4;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 49)
                firstNumber = 5;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 59)
                firstNumber = 6;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 69)
                firstNumber = 7;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 79)
                firstNumber = 8;
        if (transform.name == "Medals number 1")
            if (GameRulesScript.howManyMedals > 89)
                firstNumber = 9;
        if (transform.name == "Medals number 1")
            mySpriteRenderer.sprite = numbers[firstNumber];
        // The units digit is the total minus ten times the tens digit, 37 - 30 = 7. It goes into
        // the other object's script and sprite, so "Medals number 2" needs this script and a
        // SpriteRenderer.
        if (transform.name == "Medals number 1")
            GameObject.Find("Medals number 2").GetComponent<LockLevel10Script>().secondNumber = GameRulesScript.howManyMedals - firstNumber * 10;
        if (transform.name == "Medals number 1")
        GameObject.Find("Medals number 2").GetComponent<SpriteRenderer>().sprite = numbers[GameObject.Find("Medals number 2").GetComponent<LockLevel10Script>().secondNumber];

        // These checks only raise lastLevelsUnlocked and never lower it. 15 medals with 10 world 1
        // levels give 1, 30 with 10 world 2 levels give 2, and 37 with 5 world 3 levels give 3.
        if (transform.name == "Medals")
            if (GameRulesScript.howManyMedals >= 15)
                if (GameRulesScript.world1LevelsUnlocked >= 10)
                    if (GameRulesScript.lastLevelsUnlocked < 1)
                        GameRulesScript.lastLevelsUnlocked = 1;
        if (transform.name == "Medals")
            if (GameRulesScript.howManyMedals >= 30)
                if (GameRulesScript.world2LevelsUnlocked >= 10)
                    if (GameRulesScript.lastLevelsUnlocked < 2)
                        GameRulesScript.lastLevelsUnlocked = 2;
        if (transform.name == "Medals")
            if (GameRulesScript.howManyMedals >= 37)
                if (GameRulesScript.world3LevelsUnlocked >= 5)
                    if (GameRulesScript.lastLevelsUnlocked < 3)
                        GameRulesScript.lastLevelsUnlocked = 3;
    }

    void Update()
    {
        if (transform.name == "Medals")
            if (GameRulesScript.howManyMedals >= 30)
                if (GameRulesScript.world2LevelsUnlocked >= 10)
                    if (GameRulesScript.lastLevelsUnlocked < 2)
                        GameRulesScript.lastLevelsUnlocked = 2;
        if (transform.name == "Medals")
            if (GameRulesScript.howManyMedals >= 37)
                if (GameRulesScript.world3LevelsUnlocked >= 5)
                    if (GameRulesScript.lastLevelsUnlocked < 3)
                        GameRulesScript.lastLevelsUnlocked = 3;
        // The first test matches a locked final level: level 10 while levelsUnlocked is under 10
        // or lastLevelsUnlocked is below the selected world, or world 3 level 5 under that world
        // rule. The second test matches an open level 10 or an ordinary level, meaning under 10 in
        // worlds 1 and 2 or under 5 in world 3. If neither test matches, the renderer keeps its
        // last state.
        if (transform.name == "Blue texts")
        {
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked < 10 || 
                (GameRulesScript.selectedLevelNumber == 10) && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber ||
                GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber)
                GetComponent<Renderer>().enabled = false;
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked == 10 && GameRulesScript.lastLevelsUnlocked >= GameRulesScript.selectedWorldNumber ||
                (GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3 || GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3))
                GetComponent<Renderer>().enabled = true;
        }
        // These objects take the opposite state to the blue texts, so the medal requirement shows
        // only while the final level is locked. For example, world 2, level 10, levelsUnlocked 10
        // and lastLevelsUnlocked 1 match the first test, because 1 is below 2.
        if (transform.name == "Medals" || transform.name == "Slash" || transform.name == "Medals number 1" ||
            transform.name == "Medals number 2" || transform.name == "Medals number 3" || transform.name == "Medals number 4")
        {
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked < 10 ||
                (GameRulesScript.selectedLevelNumber == 10) && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber ||
                GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber)
                GetComponent<Renderer>().enabled = true;
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked == 10 && GameRulesScript.lastLevelsUnlocked >= GameRulesScript.selectedWorldNumber ||
                (GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3 || GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3))
                GetComponent<Renderer>().enabled = false;
        }
        if (transform.name == "Lock in level 10")
        {
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked < 10 ||
                (GameRulesScript.selectedLevelNumber == 10) && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber ||
                GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.lastLevelsUnlocked < GameRulesScript.selectedWorldNumber)
                GetComponent<Renderer>().enabled = true;
            if (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.levelsUnlocked == 10 && GameRulesScript.lastLevelsUnlocked >= GameRulesScript.selectedWorldNumber ||
                (GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3 || GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3))
                GetComponent<Renderer>().enabled = false;
        }
        // These lines draw the medals each world's final level needs, one digit per object,
        // matching the thresholds in Start: 15 for world 1, 30 for world 2 and 37 for world 3.
        if (transform.name == "Medals number 3" && GameRulesScript.selectedWorldNumber == 1)
            mySpriteRenderer.sprite = numbers[1];
        if (transform.name == "Medals number 4" && GameRulesScript.selectedWorldNumber == 1)
            mySpriteRenderer.sprite = numbers[5];
        if (transform.name == "Medals number 3" && GameRulesScript.selectedWorldNumber == 2)
            mySpriteRenderer.sprite = numbers[3];
        if (transform.name == "Medals number 4" && GameRulesScript.selectedWorldNumber == 2)
            mySpriteRenderer.sprite = numbers[0];
        if (transform.name == "Medals number 3" && GameRulesScript.selectedWorldNumber == 3)
            mySpriteRenderer.sprite = numbers[3];
        if (transform.name == "Medals number 4" && GameRulesScript.selectedWorldNumber == 3)
            mySpriteRenderer.sprite = numbers[7];
    }
}
