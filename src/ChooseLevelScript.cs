/*
 * Drives a level-select screen where one panel shows the selected world and level, its earned
 * medals and a colour for each world. Awake totals earned medals from saved PlayerPrefs strings
 * into GameRulesScript. Start loads saved progress and sound settings into GameRulesScript statics
 * early in the run, then tints the panel and shows medals already revealed. Each Update runs a
 * timed medal reveal until it ends and reads taps, swipes and keys. From these it either hands the
 * chosen level to the Fade object to load or starts a slide. A slide moves the panel off one edge,
 * changes the selected level or world while it is hidden, mirrors it to the opposite edge and
 * brings it back to the centre, with movePanel blocking new moves until it lands.
 */
using UnityEngine;

[System.Serializable]
public class ChooseLevelScript : MonoBehaviour
{
	/// <summary>
	/// Unity may overwrite movePanelSpeed with the value set on the component in the editor after
	/// this runs. "Nowhere" matches none of the four direction strings, so no slide runs until
	/// input picks one.
	/// </summary>
	public ChooseLevelScript()
	{
		movePanelDirection = "Nowhere";
		movePanelSpeed = 1f;
	}
	
	public virtual void  Awake()
	{
		// Any platform other than Android, including the editor, is reported as WEB.
		if (Application.platform == RuntimePlatform.Android) {
			GameRulesScript.platform = "ANDROID";
		}
		else {
			GameRulesScript.platform = "WEB";
		}
		// Counts medals over worlds 0 to 3 and levels 0 to 10 from saved string flags: one each
		// for stars collected "true", done in time "true" and hurt exactly "false". A key that was
		// never saved reads as an empty string and counts nothing, so an unplayed level earns no
		// heart. A level saved as "true", "true", "false" adds 3.
		for (int levelNumber = 0; levelNumber < 11; levelNumber++) {
			for (int worldNumber = 0; worldNumber < 4; worldNumber++) {
				if ((PlayerPrefs.GetString("World" + worldNumber + "Level" + levelNumber + " Collected all the stars")) == "true") {
					howManyMedals++;
				}
				if ((PlayerPrefs.GetString("World" + worldNumber + "Level" + levelNumber + " Done in time")) == "true") {
					howManyMedals++;
				}
				if ((PlayerPrefs.GetString("World" + worldNumber + "Level" + levelNumber + " Have I hurt myself")) == "false") {
					howManyMedals++;
				}
			}
		}
		GameRulesScript.howManyMedals = howManyMedals;
	}
	
	/// <summary>
	/// Loads progress only while the app is young. After that it always sets volumes, writes
	/// progress back, picks the unlocked count for the selected world, tints the panel and shows
	/// medals whose reveal already played.
	/// </summary>
	public virtual void  Start()
	{
		// Only a load within the first four seconds of the run reads PlayerPrefs. Later loads of
		// this scene keep the values already held in GameRulesScript, including the selected
		// world, which is reset to 1 only here.
		if (Time.realtimeSinceStartup < 4) {
			GameRulesScript.selectedWorldNumber = 1;
			GameRulesScript.world1LevelsUnlocked = PlayerPrefs.GetInt("world1LevelsUnlocked");
			// On a fresh save GetInt returns 0, so these floors of 1 open world 1 and its level 1.
			if (GameRulesScript.world1LevelsUnlocked < 1) {
				GameRulesScript.world1LevelsUnlocked = 1;
			}
			GameRulesScript.world2LevelsUnlocked = PlayerPrefs.GetInt("world2LevelsUnlocked");
			GameRulesScript.world3LevelsUnlocked = PlayerPrefs.GetInt("world3LevelsUnlocked");
			GameRulesScript.worldsUnlocked = PlayerPrefs.GetInt("worldsUnlocked");
			if (GameRulesScript.worldsUnlocked < 1) {
				GameRulesScript.worldsUnlocked = 1;
			}
			GameRulesScript.lastLevelsUnlocked = PlayerPrefs.GetInt("lastLevelsUnlocked");
			
			// A missing float key reads as 0, and a missing string key as empty, so musicOn and
			// soundsOn come out false. The HasKey checks below replace both with volume 100 and
			// on.
			GameRulesScript.soundsVolume = PlayerPrefs.GetFloat("soundsVolume");
			GameRulesScript.musicVolume = PlayerPrefs.GetFloat("musicVolume");
			
			if ((PlayerPrefs.GetString("musicOn")) == "true") {
				GameRulesScript.musicOn = true;
			}
			else {
				GameRulesScript.musicOn = false;
			}
			if ((PlayerPrefs.GetString("soundsOn")) == "true") {
				GameRulesScript.soundsOn = true;
			}
			else {
				GameRulesScript.soundsOn = false;
			}
			if (!PlayerPrefs.HasKey("soundsVolume")) {
				GameRulesScript.soundsVolume = 100;
				GameRulesScript.soundsOn = true;
			}
			if (!PlayerPrefs.HasKey("musicVolume")) {
				GameRulesScript.musicVolume = 100;
				GameRulesScript.musicOn = true;
			}
		}
		
		// Volumes are stored on a 0 to 100 scale. At 100 the change-level sound plays at 100 / 100
		// / 1.2, about 0.83, and this object's AudioSource at 1.
		changeLevelSound.volume = GameRulesScript.soundsVolume / 100 / 1.2f;
		GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100;
		
		// levelsUnlocked is saved as it stands, before it is recomputed for the selected world
		// further down.
		PlayerPrefs.SetInt("levelsUnlocked", GameRulesScript.levelsUnlocked);
		PlayerPrefs.SetInt("world1LevelsUnlocked", GameRulesScript.world1LevelsUnlocked);
		PlayerPrefs.SetInt("world2LevelsUnlocked", GameRulesScript.world2LevelsUnlocked);
		PlayerPrefs.SetInt("world3LevelsUnlocked", GameRulesScript.world3LevelsUnlocked);
		PlayerPrefs.SetInt("worldsUnlocked", GameRulesScript.worldsUnlocked);
		PlayerPrefs.SetInt("lastLevelsUnlocked", GameRulesScript.lastLevelsUnlocked);
		
		// A newly opened world with no saved count starts at level 1. This runs after the writes
		// above, so the raised count is written only by a later Start.
		if (GameRulesScript.worldsUnlocked == 2 && GameRulesScript.world2LevelsUnlocked == 0) {
			GameRulesScript.world2LevelsUnlocked = 1;
		}
		if (GameRulesScript.worldsUnlocked == 3 && GameRulesScript.world3LevelsUnlocked == 0) {
			GameRulesScript.world3LevelsUnlocked = 1;
		}
		
		// levelsUnlocked mirrors the count of the world on screen. Every unlock check and the grey
		// tint compare selectedLevelNumber against it.
		if (GameRulesScript.selectedWorldNumber == 1) {
			GameRulesScript.levelsUnlocked = GameRulesScript.world1LevelsUnlocked;
		}
		if (GameRulesScript.selectedWorldNumber == 2) {
			GameRulesScript.levelsUnlocked = GameRulesScript.world2LevelsUnlocked;
		}
		if (GameRulesScript.selectedWorldNumber == 3) {
			GameRulesScript.levelsUnlocked = GameRulesScript.world3LevelsUnlocked;
		}
		
		mySpriteRenderer = (SpriteRenderer)(GetComponent(typeof(SpriteRenderer)));
		
		// Green, blue and pink tint worlds 1, 2 and 3. Grey overrides them when the selected level
		// is above the unlocked count, e.g. level 5 with 4 unlocked.
		if (GameRulesScript.selectedWorldNumber == 1) {
			this.mySpriteRenderer.color = new Vector4(0.68f, 1, 0.4f, 1);
		}
		if (GameRulesScript.selectedWorldNumber == 2) {
			this.mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1, 1);
		}
		if (GameRulesScript.selectedWorldNumber == 3) {
			this.mySpriteRenderer.color = new Vector4(1, 0.4f, 0.6f, 1);
		}
		if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
			this.mySpriteRenderer.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
		}
		
		// The medal sprites are looked up by object name, so the scene needs objects named Golden
		// heart, Golden star and Golden clock carrying SpriteRenderers.
		goldenHeart = (SpriteRenderer)(GameObject.Find("Golden heart").GetComponent(typeof(SpriteRenderer)));
		goldenStar = (SpriteRenderer)(GameObject.Find("Golden star").GetComponent(typeof(SpriteRenderer)));
		goldenClock = (SpriteRenderer)(GameObject.Find("Golden clock").GetComponent(typeof(SpriteRenderer)));
		
		// Zero point of the staged medal reveal in Update.
		showMedalsTimer = Time.time;
		
		// A medal appears at once only if it is earned and its reveal flag says it was already
		// shown. Earned medals not yet shown wait for the timed reveal.
		if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false" && GameRulesScript.heartMedalGetShown) {
			this.goldenHeart.enabled = true;
		}
		if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true" && GameRulesScript.starMedalGetShown) {
			this.goldenStar.enabled = true;
		}
		if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true" && GameRulesScript.clockMedalGetShown) {
			this.goldenClock.enabled = true;
		}
	}
	
	public virtual void  Update()
	{
		
		// Staged reveal slots: heart 0 to 0.9 s, star 0.9 to 2.1 s, clock 2.1 to 3.3 s. A slot
		// whose medal is already shown is skipped by pulling showMedalsTimer back, so elapsed time
		// jumps to the slot's end. Example with only the clock new: the heart and star are shown
		// and skipped on the first two frames, elapsed becomes 2.1, and the clock appears with
		// sound about 1.3 s later.
		if (!GameRulesScript.playerHasStarted) {
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false" && GameRulesScript.heartMedalGetShown) {
				if ((Time.time - showMedalsTimer) < 0.9f) {
					this.goldenHeart.enabled = true;
					showMedalsTimer = Time.time - 0.9f;
				}
			}
			
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true" && GameRulesScript.starMedalGetShown) {
				if ((Time.time - showMedalsTimer) < 2.1f && (Time.time - showMedalsTimer) > 0.9f) {
					this.goldenStar.enabled = true;
					showMedalsTimer = Time.time - 2.1f;
				}
			}
			
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true" && GameRulesScript.clockMedalGetShown) {
				if ((Time.time - showMedalsTimer) < 3.3f && (Time.time - showMedalsTimer) > 2.1f) {
					this.goldenClock.enabled = true;
					showMedalsTimer = Time.time - 3.3f;
				}
			}
			
			// Unearned medals skip their slot without showing anything. A key that was never saved
			// matches neither "true" nor "false", so its slot is not skipped and the reveal waits
			// out the full time.
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "true") {
				if ((Time.time - showMedalsTimer) < 0.9f) {
					showMedalsTimer = Time.time - 0.9f;
				}
			}
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "false") {
				if ((Time.time - showMedalsTimer) < 2.1f && (Time.time - showMedalsTimer) > 0.9f) {
					showMedalsTimer = Time.time - 2.1f;
				}
			}
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "false") {
				if ((Time.time - showMedalsTimer) < 3.3f && (Time.time - showMedalsTimer) > 2.1f) {
					showMedalsTimer = Time.time - 3.3f;
				}
			}
			
			
			// Each sound-playing reveal fires once, just past its slot end at 1, 2.2 or 3.4 s,
			// because it sets its flag. It plays this object's AudioSource only when sounds are
			// on.
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false" && (Time.time - showMedalsTimer) > 1 && !GameRulesScript.heartMedalGetShown) {
				this.goldenHeart.enabled = true;
				GameRulesScript.heartMedalGetShown = true;
				if (GameRulesScript.soundsOn) {
					GetComponent<AudioSource>().Play();
				}
			}
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true" && (Time.time - showMedalsTimer) > 2.2f && !GameRulesScript.starMedalGetShown) {
				this.goldenStar.enabled = true;
				GameRulesScript.starMedalGetShown = true;
				if (GameRulesScript.soundsOn) {
					GetComponent<AudioSource>().Play();
				}
			}
			// Only the clock reveal sets playerHasStarted, so when the clock is not earned this
			// whole block keeps running on later frames.
			if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true" && (Time.time - showMedalsTimer) > 3.4f && !GameRulesScript.clockMedalGetShown) {
				GameRulesScript.clockMedalGetShown = true;
				if (GameRulesScript.soundsOn) {
					GetComponent<AudioSource>().Play();
				}
				this.goldenClock.enabled = true;
				GameRulesScript.playerHasStarted = true;
			}
		}
		
		// The pointer is converted to world units with z cleared, to compare against the fixed
		// zones below. whenClickedTimer holds the press time, and non-zero marks a press in
		// progress.
		if (Input.GetMouseButtonDown(0)) {
			startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			startPos.z = 0;
			whenClickedTimer = Time.time;
		}
		
		// A release counts as a tap only if no swipe cleared the press. Zones in world units: the
		// centre square within ±2.8 opens the level, x from 4 to 8 goes to the next level and x
		// from -8 to -4 to the previous one. Above the square goes to the previous world, below it
		// to the next.
		if (Input.GetMouseButtonUp(0) && whenClickedTimer > 0) {
			if (startPos.x > -2.8f && startPos.x < 2.8f && startPos.y > -2.8f && startPos.y < 2.8f) {
				if (GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber) {
					// Levels 1 to 9 of worlds 1 and 2, and 1 to 4 of world 3, need only the
					// unlocked count. The last level of a world (10, or 5 in world 3) also needs
					// lastLevelsUnlocked to reach the world number. Example: lastLevelsUnlocked 2
					// opens level 10 of worlds 1 and 2 but not level 5 of world 3.
					if ((GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3) || (GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3) || (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.selectedWorldNumber <= GameRulesScript.lastLevelsUnlocked) || (GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedWorldNumber == GameRulesScript.lastLevelsUnlocked)) {
						// Builds a name such as World2Level4, which the Fade object receives as
						// the level to load.
						GameRulesScript.selectedLevelName = "World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber;
						
						// Each reveal flag becomes true if the medal is already earned, and false
						// if it is not earned or never saved. Medals earned before launch then
						// count as already shown when this screen runs its reveal again.
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
							GameRulesScript.heartMedalGetShown = true;
						}
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
							GameRulesScript.starMedalGetShown = true;
						}
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
							GameRulesScript.clockMedalGetShown = true;
						}
						
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "true" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself"))) {
							GameRulesScript.heartMedalGetShown = false;
						}
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "false" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars"))) {
							GameRulesScript.starMedalGetShown = false;
						}
						if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "false" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time"))) {
							GameRulesScript.clockMedalGetShown = false;
						}
						
						// The transition goes through the Fade object, found by name for each of
						// the next four assignments. It is told to play the start sound, given the
						// level name and switched from fading in to fading out.
						GameRulesScript.levelHasEnded = false;
						
						((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).playStartLevelSound = true;
						((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).loadLevelName = GameRulesScript.selectedLevelName;
						((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).fadeOut = true;
						((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).fadeIn = false;
					}
				}
			}
			
			// Next-level tap, limited to levels below 10 in worlds 1 and 2 and below 5 in world 3.
			// The 0.4 s wait after load and movePanel == false ignore taps while loading and
			// during a slide.
			if (startPos.x > 4 && startPos.x < 8 && startPos.y > -2.8f && startPos.y < 2.8f && movePanel == false && GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber < 10 && Time.timeSinceLevelLoad > 0.4f || startPos.x > 4 && startPos.x < 8 && startPos.y > -2.8f && startPos.y < 2.8f && movePanel == false && GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5 && Time.timeSinceLevelLoad > 0.4f) {
				if (GameRulesScript.soundsOn) {
					changeLevelSound.Play();
				}
				movePanel = true;
				movePanelDirection = "Right";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			// Previous-level tap, allowed only above level 1.
			if (startPos.x > -8 && startPos.x < -4 && startPos.y > -2.8f && startPos.y < 2.8f && movePanel == false && GameRulesScript.selectedLevelNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
				if (GameRulesScript.soundsOn) {
					changeLevelSound.Play();
				}
				movePanel = true;
				movePanelDirection = "Left";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			// The Up slide lowers the world number, so it needs world 2 or 3. Its zone shares the
			// square's x range and is open upward.
			if (startPos.x > -2.8f && startPos.x < 2.8f && startPos.y > 2.8f && movePanel == false && GameRulesScript.selectedWorldNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
				if (GameRulesScript.soundsOn) {
					changeLevelSound.Play();
				}
				movePanel = true;
				movePanelDirection = "Up";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			// The Down slide raises the world number and needs world 1 or 2. Its zone is open
			// downward.
			if (startPos.x > -2.8f && startPos.x < 2.8f && startPos.y < -2.8f && movePanel == false && GameRulesScript.selectedWorldNumber < 3 && Time.timeSinceLevelLoad > 0.4f) {
				if (GameRulesScript.soundsOn) {
					changeLevelSound.Play();
				}
				movePanel = true;
				movePanelDirection = "Down";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			// The press ends on release whether or not a zone matched.
			whenClickedTimer = 0;
		}
		
		// Tracks the pointer while pressed. This runs after the press is recorded, so on the press
		// frame endPos equals startPos and the swipe check sees zero distance.
		if (whenClickedTimer != 0) {
			endPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			endPos.z = 0;
		}
		
		// A drag longer than 2 world units becomes a swipe and cancels the tap. The panel follows
		// the finger: dragging left by over 1 shows the next level, dragging right the previous
		// one, dragging down the previous world and dragging up the next. Each check needs
		// movePanel false, so a diagonal drag triggers only the first match in the order Right,
		// Left, Up, Down. Swipes play no change sound.
		if (Vector3.Distance(endPos, startPos) > 2 && whenClickedTimer > 0) {
			whenClickedTimer = 0;
			
			if (startPos.x - endPos.x > 1 && movePanel == false && GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3 && Time.timeSinceLevelLoad > 0.4f || startPos.x - endPos.x > 1 && movePanel == false && GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3 && Time.timeSinceLevelLoad > 0.4f) {
				movePanel = true;
				movePanelDirection = "Right";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			if (endPos.x - startPos.x > 1 && movePanel == false && GameRulesScript.selectedLevelNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
				movePanel = true;
				movePanelDirection = "Left";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			if (startPos.y - endPos.y > 1 && movePanel == false && GameRulesScript.selectedWorldNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
				movePanel = true;
				movePanelDirection = "Up";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
			if (endPos.y - startPos.y > 1 && movePanel == false && GameRulesScript.selectedWorldNumber < 3 && Time.timeSinceLevelLoad > 0.4f) {
				movePanel = true;
				movePanelDirection = "Down";
				hasMovedOverCamera = false;
				GameRulesScript.levelFinished = false;
			}
		}
		
		// Return, space or x open the selected level, with the same unlock rules and reveal-flag
		// setup as a centre tap.
		if (Input.GetKeyDown("return") && GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber || Input.GetKeyDown("space") && GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber || Input.GetKeyDown("x") && GameRulesScript.levelsUnlocked >= GameRulesScript.selectedLevelNumber) {
			if ((GameRulesScript.selectedLevelNumber < 10 && GameRulesScript.selectedWorldNumber < 3) || (GameRulesScript.selectedLevelNumber < 5 && GameRulesScript.selectedWorldNumber == 3) || (GameRulesScript.selectedLevelNumber == 10 && GameRulesScript.selectedWorldNumber <= GameRulesScript.lastLevelsUnlocked) || (GameRulesScript.selectedLevelNumber == 5 && GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedWorldNumber == GameRulesScript.lastLevelsUnlocked)) {
				GameRulesScript.selectedLevelName = "World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber;
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
					GameRulesScript.heartMedalGetShown = true;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
					GameRulesScript.starMedalGetShown = true;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
					GameRulesScript.clockMedalGetShown = true;
				}
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "true" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself"))) {
					GameRulesScript.heartMedalGetShown = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "false" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars"))) {
					GameRulesScript.starMedalGetShown = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "false" || (!PlayerPrefs.HasKey("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time"))) {
					GameRulesScript.clockMedalGetShown = false;
				}
				
				// Same hand-off to the Fade object as a tap.
				GameRulesScript.levelHasEnded = false;
				
				((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).playStartLevelSound = true;
				((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).loadLevelName = GameRulesScript.selectedLevelName;
				((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).fadeOut = true;
				((FadeScript)(GameObject.Find("Fade").GetComponent(typeof(FadeScript)))).fadeIn = false;
			}
		}
		
		
		// Arrow keys use the same limits as the tap zones and also play the change sound.
		if (Input.GetKeyDown("right") && movePanel == false && GameRulesScript.selectedWorldNumber < 3 && GameRulesScript.selectedLevelNumber < 10 && Time.timeSinceLevelLoad > 0.4f || Input.GetKeyDown("right") && movePanel == false && GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber < 5 && Time.timeSinceLevelLoad > 0.4f) {
			if (GameRulesScript.soundsOn) {
				changeLevelSound.Play();
			}
			movePanel = true;
			movePanelDirection = "Right";
			hasMovedOverCamera = false;
			GameRulesScript.levelFinished = false;
		}
		
		// Right slides the panel toward negative x at movePanelSpeed units per second. A speed of
		// 50 covers the 25 units to the edge in half a second.
		if (movePanel == true && movePanelDirection == "Right") {
			transform.Translate(-movePanelSpeed * Time.deltaTime, 0, 0);
		}
		
		// Once past x = -25 on the first leg, the selected level advances, and medals, tint and
		// position are updated while the panel is off screen. Mirroring x, e.g. -25.4 to 25.4,
		// puts the panel at the far edge, so the same leftward motion carries it back to the
		// centre.
		if (movePanel == true && movePanelDirection == "Right" && hasMovedOverCamera == false) {
			if (transform.position.x < -25) {
				GameRulesScript.selectedLevelNumber++;
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
					goldenStar.enabled = true;
				}
				else {
					goldenStar.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
					goldenClock.enabled = true;
				}
				else {
					goldenClock.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
					goldenHeart.enabled = true;
				}
				else {
					goldenHeart.enabled = false;
				}
				
				var mirroredX = transform.position.x * -1;
				var position = transform.position;
				position.x = mirroredX;
				transform.position = position;
				hasMovedOverCamera = true;
				
				if (GameRulesScript.selectedWorldNumber == 1) {
					this.mySpriteRenderer.color = new Vector4(0.68f, 1, 0.4f, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 2) {
					this.mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 3) {
					this.mySpriteRenderer.color = new Vector4(1, 0.4f, 0.6f, 1);
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					this.mySpriteRenderer.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
				}
				// Setting all three flags true makes a still-running staged reveal treat this
				// panel's medals as already shown and skip them without sound.
				GameRulesScript.heartMedalGetShown = true;
				GameRulesScript.starMedalGetShown = true;
				GameRulesScript.clockMedalGetShown = true;
				GameRulesScript.levelFinished = false;
			}
		}
		
		// The second leg ends on the frame x crosses 0. Snapping to exactly 0 removes that frame's
		// overshoot, and clearing movePanel unblocks input.
		if (movePanel == true && movePanelDirection == "Right" && hasMovedOverCamera == true) {
			if (transform.position.x < 0) {
				movePanel = false;
				
				var position = transform.position;
				position.x = 0;
				transform.position = position;
			}
		}
		
		
		// The left arrow is allowed only above level 1.
		if (Input.GetKeyDown("left") && movePanel == false && GameRulesScript.selectedLevelNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
			if (GameRulesScript.soundsOn) {
				changeLevelSound.Play();
			}
			movePanel = true;
			movePanelDirection = "Left";
			hasMovedOverCamera = false;
			GameRulesScript.levelFinished = false;
		}
		
		// Left mirrors the Right slide. The panel moves toward positive x, wraps past 25 with the
		// level decreased, and settles at 0.
		if (movePanel == true && movePanelDirection == "Left") {
			transform.Translate(movePanelSpeed * Time.deltaTime, 0, 0);
		}
		
		if (movePanel == true && movePanelDirection == "Left" && hasMovedOverCamera == false) {
			if (transform.position.x > 25) {
				GameRulesScript.selectedLevelNumber--;
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
					goldenStar.enabled = true;
				}
				else {
					goldenStar.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
					goldenClock.enabled = true;
				}
				else {
					goldenClock.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
					goldenHeart.enabled = true;
				}
				else {
					goldenHeart.enabled = false;
				}
				
				var mirroredX = transform.position.x * -1;
				var position = transform.position;
				position.x = mirroredX;
				transform.position = position;
				hasMovedOverCamera = true;
				
				if (GameRulesScript.selectedWorldNumber == 1) {
					this.mySpriteRenderer.color = new Vector4(0.68f, 1, 0.4f, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 2) {
					this.mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 3) {
					this.mySpriteRenderer.color = new Vector4(1, 0.4f, 0.6f, 1);
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					this.mySpriteRenderer.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
				}
				GameRulesScript.heartMedalGetShown = true;
				GameRulesScript.starMedalGetShown = true;
				GameRulesScript.clockMedalGetShown = true;
			}
		}
		if (movePanel == true && movePanelDirection == "Left" && hasMovedOverCamera == true) {
			if (transform.position.x > 0) {
				movePanel = false;
				
				var position = transform.position;
				position.x = 0;
				transform.position = position;
			}
		}
		
		
		// The up arrow needs a world above 1.
		if (Input.GetKeyDown("up") && movePanel == false && GameRulesScript.selectedWorldNumber > 1 && Time.timeSinceLevelLoad > 0.4f) {
			if (GameRulesScript.soundsOn) {
				changeLevelSound.Play();
			}
			movePanel = true;
			movePanelDirection = "Up";
			hasMovedOverCamera = false;
			GameRulesScript.levelFinished = false;
		}
		
		if (movePanel == true && movePanelDirection == "Up") {
			// Vertical slides run at movePanelSpeed / 1.7, about 29.4 units per second at a speed
			// of 50, and wrap at ±10 instead of ±25.
			transform.Translate(0, -movePanelSpeed / 1.7f * Time.deltaTime, 0);
		}
		
		// Up only reaches worlds 1 and 2, so only their counts are picked. The level is then
		// clamped to the new world's unlocked count and raised to at least 1.
		if (movePanel == true && movePanelDirection == "Up" && hasMovedOverCamera == false) {
			if (transform.position.y < -10) {
				GameRulesScript.selectedWorldNumber--;
				
				if (GameRulesScript.selectedWorldNumber == 1) {
					GameRulesScript.levelsUnlocked = GameRulesScript.world1LevelsUnlocked;
				}
				if (GameRulesScript.selectedWorldNumber == 2) {
					GameRulesScript.levelsUnlocked = GameRulesScript.world2LevelsUnlocked;
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					GameRulesScript.selectedLevelNumber = GameRulesScript.levelsUnlocked;
				}
				if (GameRulesScript.selectedLevelNumber < 1) {
					GameRulesScript.selectedLevelNumber = 1;
				}
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
					goldenStar.enabled = true;
				}
				else {
					goldenStar.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
					goldenClock.enabled = true;
				}
				else {
					goldenClock.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
					goldenHeart.enabled = true;
				}
				else {
					goldenHeart.enabled = false;
				}
				
				var mirroredY = transform.position.y * -1;
				var position = transform.position;
				position.y = mirroredY;
				transform.position = position;
				hasMovedOverCamera = true;
				
				if (GameRulesScript.selectedWorldNumber == 1) {
					this.mySpriteRenderer.color = new Vector4(0.68f, 1, 0.4f, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 2) {
					this.mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 3) {
					this.mySpriteRenderer.color = new Vector4(1, 0.4f, 0.6f, 1);
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					this.mySpriteRenderer.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
				}
				GameRulesScript.heartMedalGetShown = true;
				GameRulesScript.starMedalGetShown = true;
				GameRulesScript.clockMedalGetShown = true;
			}
		}
		// The Up slide ends when y crosses 0 and snaps the panel there.
		if (movePanel == true && movePanelDirection == "Up" && hasMovedOverCamera == true) {
			if (transform.position.y < 0) {
				movePanel = false;
				
				var position = transform.position;
				position.y = 0;
				transform.position = position;
			}
		}
		
		// The down arrow needs a world below 3.
		if (Input.GetKeyDown("down") && movePanel == false && GameRulesScript.selectedWorldNumber < 3 && Time.timeSinceLevelLoad > 0.4f) {
			if (GameRulesScript.soundsOn) {
				changeLevelSound.Play();
			}
			movePanel = true;
			movePanelDirection = "Down";
			hasMovedOverCamera = false;
			GameRulesScript.levelFinished = false;
		}
		
		if (movePanel == true && movePanelDirection == "Down") {
			transform.Translate(0, movePanelSpeed / 1.7f * Time.deltaTime, 0);
		}
		
		// Same world change as Up, with world 3 added.
		if (movePanel == true && movePanelDirection == "Down" && hasMovedOverCamera == false) {
			if (transform.position.y > 10) {
				GameRulesScript.selectedWorldNumber++;
				
				if (GameRulesScript.selectedWorldNumber == 2) {
					GameRulesScript.levelsUnlocked = GameRulesScript.world2LevelsUnlocked;
				}
				if (GameRulesScript.selectedWorldNumber == 3) {
					GameRulesScript.levelsUnlocked = GameRulesScript.world3LevelsUnlocked;
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					GameRulesScript.selectedLevelNumber = GameRulesScript.levelsUnlocked;
				}
				if (GameRulesScript.selectedLevelNumber < 1) {
					GameRulesScript.selectedLevelNumber = 1;
				}
				// World 3 has five levels, so the level is also capped at 5. From world 2 level 8:
				// with world3LevelsUnlocked 3 it becomes 3, with 7 it is capped to 5, and with 0
				// it becomes 1 and the panel turns grey.
				if (GameRulesScript.selectedWorldNumber == 3 && GameRulesScript.selectedLevelNumber > 5) {
					GameRulesScript.selectedLevelNumber = 5;
				}
				
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Collected all the stars")) == "true") {
					goldenStar.enabled = true;
				}
				else {
					goldenStar.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Done in time")) == "true") {
					goldenClock.enabled = true;
				}
				else {
					goldenClock.enabled = false;
				}
				if ((PlayerPrefs.GetString("World" + GameRulesScript.selectedWorldNumber + "Level" + GameRulesScript.selectedLevelNumber + " Have I hurt myself")) == "false") {
					goldenHeart.enabled = true;
				}
				else {
					goldenHeart.enabled = false;
				}
				
				var mirroredY = transform.position.y * -1;
				var position = transform.position;
				position.y = mirroredY;
				transform.position = position;
				hasMovedOverCamera = true;
				
				if (GameRulesScript.selectedWorldNumber == 1) {
					this.mySpriteRenderer.color = new Vector4(0.68f, 1, 0.4f, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 2) {
					this.mySpriteRenderer.color = new Vector4(0.4f, 0.7f, 1, 1);
				}
				if (GameRulesScript.selectedWorldNumber == 3) {
					this.mySpriteRenderer.color = new Vector4(1, 0.4f, 0.6f, 1);
				}
				if (GameRulesScript.levelsUnlocked < GameRulesScript.selectedLevelNumber) {
					this.mySpriteRenderer.color = new Vector4(0.8f, 0.8f, 0.8f, 1);
				}
				GameRulesScript.heartMedalGetShown = true;
				GameRulesScript.starMedalGetShown = true;
				GameRulesScript.clockMedalGetShown = true;
			}
		}
		// The Down slide ends when y crosses 0 and snaps the panel there.
		if (movePanel == true && movePanelDirection == "Down" && hasMovedOverCamera == true) {
			if (transform.position.y > 0) {
				movePanel = false;
				
				var position = transform.position;
				position.y = 0;
				transform.position = position;
			}
		}
	}
	
	/// <summary>
	/// True from the start of a slide until the panel snaps back to the centre. Every move input
	/// requires it false.
	/// </summary>
	private bool movePanel;
	/// <summary>
	/// Holds Right, Left, Up or Down once a slide starts. Each movement step compares it as a
	/// string.
	/// </summary>
	private string movePanelDirection;
	/// <summary>
	/// False on the first leg of a slide, true once the panel has wrapped to the opposite edge.
	/// This keeps the selection change to once per slide.
	/// </summary>
	private bool hasMovedOverCamera;
	private SpriteRenderer goldenHeart;
	private SpriteRenderer goldenStar;
	private SpriteRenderer goldenClock;
	/// <summary>
	/// Press position and current pointer position in world space, both with z 0.
	/// </summary>
	private Vector3 startPos;
	private Vector3 endPos;
	/// <summary>
	/// Time.time of the current press, or 0 when no press is active. A swipe or a release sets it
	/// back to 0.
	/// </summary>
	private float whenClickedTimer;
	private SpriteRenderer mySpriteRenderer;
	/// <summary>
	/// Used only by Awake to count medals before publishing the total.
	/// </summary>
	private int howManyMedals;
	/// <summary>
	/// The staged reveal shifts this backwards to skip slots, so Time.time minus it is reveal time,
	/// not real time since Start.
	/// </summary>
	private float showMedalsTimer;
	/// <summary>
	/// World units per second for horizontal slides. Vertical slides divide it by 1.7.
	/// </summary>
	public float movePanelSpeed;
	/// <summary>
	/// Played when a slide starts from a tap or an arrow key, not from a swipe.
	/// </summary>
	public AudioSource changeLevelSound;
}
