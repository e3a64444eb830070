/*
 * Keeps the music and sound on/off choices in PlayerPrefs as 1 or 0, so they outlive a level load,
 * and mutes the music source to match them in Start and on each music switch.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoundManager : MonoBehaviour {
	public AudioSource music;
	
	public virtual void Start () {
		music.mute = !GetMusicEnabled();
	}
	
	// A setting never saved reads as enabled.
	public virtual bool GetMusicEnabled () {
		return PlayerPrefs.GetInt("Slicer_MusicEnabled", 1) == 1;
	}
	
	public virtual bool GetSoundsEnabled () {
		return PlayerPrefs.GetInt("Slicer_SoundsEnabled", 1) == 1;
	}
	
	public virtual void MusicSwitch () {
		PlayerPrefs.SetInt("Slicer_MusicEnabled", GetMusicEnabled() ? 0 : 1);
		music.mute = !GetMusicEnabled();
	}
	
	public virtual void SoundsSwitch () {
		// Only the saved setting changes here; nothing is muted, so sound effects must check
		// GetSoundsEnabled themselves.
		PlayerPrefs.SetInt("Slicer_SoundsEnabled", GetSoundsEnabled() ? 0 : 1);
	}
}
