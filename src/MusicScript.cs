using System;
using UnityEngine;

[Serializable]
public class MusicScript : MonoBehaviour
{
	// Variables
	AudioSource myAudioSource;
	
	// Adjustable variables
	public AudioClip endLevelMusic;
	public AudioClip music4;
	public AudioClip finalLevelMusic;
	
	// Set by the volcano, the bosses and the last level's first door
	public bool playEndLevelMusic;
	public bool playMusic4;
	public bool finalLevelHasStarted;
	
	// Awake
	void Start ()
	{
		// Plays the level's music, the clip of my audio source
		myAudioSource = (AudioSource) GetComponent(typeof(AudioSource));
		myAudioSource.loop = true;
		myAudioSource.Play();
	}

	// Update
	void Update ()
	{
		// Follows the music settings, also while the options change them
		myAudioSource.volume = GameRulesScript.musicVolume/100;
		myAudioSource.mute = !GameRulesScript.musicOn;
		
		// Stops the level's music and plays the end level music once
		if (playEndLevelMusic)
		{
			playEndLevelMusic = false;
			myAudioSource.clip = endLevelMusic;
			myAudioSource.loop = false;
			myAudioSource.Play();
		}
		
		// The fourth music starts when the end level music is over
		if (playMusic4 && !myAudioSource.isPlaying)
		{
			playMusic4 = false;
			myAudioSource.clip = music4;
			myAudioSource.loop = true;
			myAudioSource.Play();
		}
		
		// The final level's music
		if (finalLevelHasStarted)
		{
			finalLevelHasStarted = false;
			myAudioSource.clip = finalLevelMusic;
			myAudioSource.loop = true;
			myAudioSource.Play();
		}
	}
}
