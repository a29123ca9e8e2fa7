/*
 * Keeps two menu volume sliders in step with the shared volume settings. Start loads saved values
 * from PlayerPrefs into GameRulesScript and places each knob along a 6.4-unit track centred on its
 * slide. While the left mouse button is held over the track, Update moves the knob, recomputes a 0
 * to 100 volume, saves it and sets the on/off flags. One script serves both slides and picks its
 * knob and behaviour by the object's name.
 */
using UnityEngine;

[System.Serializable]
public class VolumeSliderScript : MonoBehaviour {
	
	private Transform myButton;
	private Vector3 mousePos;
	
	public virtual void Start(){
		if (PlayerPrefs.HasKey ("musicVolume") == true)
			GameRulesScript.musicVolume = PlayerPrefs.GetFloat ("musicVolume");
		if (PlayerPrefs.HasKey ("soundsVolume") == true)
			GameRulesScript.soundsVolume = PlayerPrefs.GetFloat ("soundsVolume");
		
		// The knob's x runs from slide x - 3.2 at volume 0 to slide x + 3.2 at volume 100, so
		// volume 50 puts it at the slide's centre.
		if (transform.name == "Music slide"){ // music slider
			myButton = GameObject.Find("Music slider").transform;
			float button_x = transform.position.x - 3.2f + GameRulesScript.musicVolume * 6.4f / 100;
			Vector3 buttPos = myButton.position;
			buttPos.x = button_x;
			myButton.position = buttPos;
		}
		if (transform.name == "Sounds slide"){ 
			myButton = GameObject.Find("Sounds slider").transform;
			float button_x = transform.position.x - 3.2f + GameRulesScript.soundsVolume * 6.4f / 100;
			Vector3 buttPos = myButton.position;
			buttPos.x = button_x;
			myButton.position = buttPos;
		}
	}
	
	public virtual void Update () {
		
		if (Input.GetMouseButton(0)){
			
			// The mouse is converted to world space at the near clip plane so it can be tested
			// against the slide's box, 6.4 wide and 2 high.
			mousePos = Camera.main.ScreenToWorldPoint(new Vector3
		         ( Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane) );
			
			if (transform.name == "Music slide") // music slider
				if (mousePos.x > transform.position.x - 3.2f && 
			    mousePos.x < transform.position.x + 3.2f && 
			    mousePos.y > transform.position.y - 1 && 
			    mousePos.y < transform.position.y + 1){
				
				float button_x = mousePos.x;
				Vector3 buttPos = myButton.position;
				buttPos.x = button_x;
				myButton.position = buttPos;
				
				// Volume comes from the world x alone, not from the slide's position: x = 0.8
				// gives (0.8 + 2.4) / 6.4 * 100 = 50.
				GameRulesScript.musicVolume =  (mousePos.x + 2.4f) / 6.4f * 100;
				PlayerPrefs.SetFloat ("musicVolume", GameRulesScript.musicVolume);
				// Below 2 the music counts as switched off.
				if (GameRulesScript.musicVolume >= 2)
					GameRulesScript.musicOn = true;
				if (GameRulesScript.musicVolume < 2)
					GameRulesScript.musicOn = false;
			}
			
			if (transform.name == "Sounds slide") // sounds slider
				if (mousePos.x > transform.position.x - 3.2f &&
				mousePos.y > transform.position.y - 1 && 
				mousePos.y < transform.position.y + 1 ){
				
				// A drag past the right end pins the knob at that end instead of being ignored.
				if (mousePos.x > transform.position.x + 3.2f)
					mousePos.x = transform.position.x + 3.2f;
				
				float button_x = mousePos.x;
				Vector3 buttPos = myButton.position;
				buttPos.x = button_x;
				myButton.position = buttPos;
				
				GameRulesScript.soundsVolume =  (mousePos.x + 2.4f) / 6.4f * 100;
				// At volume 50 the reset button plays at 0.3 and this slider's sample at 0.6.
				GameObject.Find("Reset progress button").GetComponent<AudioSource>().volume = 
					GameRulesScript.soundsVolume / 100 - 0.2f;
				PlayerPrefs.SetFloat ("soundsVolume", GameRulesScript.soundsVolume);
				GetComponent<AudioSource>().volume = GameRulesScript.soundsVolume / 100 * 1.2f;
				if (GameRulesScript.soundsVolume >= 2)
					GameRulesScript.soundsOn = true;
				if (GameRulesScript.soundsVolume < 2)
					GameRulesScript.soundsOn = false;
				// The sample starts only when it is not already playing, so holding the button
				// does not restart it every frame.
				if (GameRulesScript.soundsOn && !GetComponent<AudioSource>().isPlaying)
					GetComponent<AudioSource>().Play ();
			}
		}
	}
}
