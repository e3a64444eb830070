/*
 * Runs the main menu: a timed splash, a play button that toggles the mode buttons and their stored
 * records, two buttons that load the mode scenes, music and sound toggles, and quit. Start applies
 * the saved audio state to the toggle textures. Update hides the splash after splashTime and
 * handles each left-button release.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UI_MainMenu : MonoBehaviour {
	public float UI_LayerOffsetZ;
	
	public MeshRenderer splash;
	public float splashTime;
	public TextMesh loading;
	public TextMesh classicModeRecord;
	public TextMesh timedModeRecord;
	
	public UI_Button playButton;
	public UI_Button classicModeButton;
	public UI_Button timedModeButton;
	public UI_Button musicButton;
	public UI_Button soundButton;
	public UI_Button exitButton;

	public SoundManager soundManager;
	
	private bool modesMenuVisible;
	private float timeOfSplash;
	
	public virtual IEnumerator Start () {
		timeOfSplash = Time.time + splashTime;
		// Waiting until the end of the first frame lets the other Start methods run before
		// SwapTextures.
		yield return new WaitForEndOfFrame();
				
		ShowModesMenu(modesMenuVisible);
		if(loading.gameObject.activeSelf)
			loading.gameObject.SetActive(false);
		if(!soundManager.GetMusicEnabled())
			musicButton.SwapTextures();
		if(!soundManager.GetSoundsEnabled())
			soundButton.SwapTextures();
	}

	public virtual void Update () {
		//hide splash
		if(timeOfSplash < Time.time)
			if(splash.gameObject.activeSelf)
				splash.gameObject.SetActive(false);
			
		if (Input.GetMouseButtonUp(0)) {
			Vector3 worldMouseClickPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,UI_LayerOffsetZ - Camera.main.gameObject.transform.position.z));
			
			if(playButton.IsPressed(worldMouseClickPos)) {
				modesMenuVisible = !modesMenuVisible;
				ShowModesMenu(modesMenuVisible);
			}
			
			// IsPressed tests only the rectangle and not whether the object is active, so the mode
			// buttons are tested only while the modes menu is shown.
			if(modesMenuVisible) {
				if(classicModeButton.IsPressed(worldMouseClickPos)) {
					loading.gameObject.SetActive(true);
					// The classic mode scene is the next build index after this one; the timed
					// scene is two after.
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				if(timedModeButton.IsPressed(worldMouseClickPos)) {
					loading.gameObject.SetActive(true);
					Application.LoadLevel(Application.loadedLevel + 2);
				}
			}
			if(musicButton.IsPressed(worldMouseClickPos))
				soundManager.MusicSwitch();
			if(soundButton.IsPressed(worldMouseClickPos))
				soundManager.SoundsSwitch();
			if(exitButton.IsPressed(worldMouseClickPos))
				Application.Quit();
		}
	}
	
	public virtual void ShowModesMenu (bool visible) {
		classicModeButton.GetMeshRenderer().gameObject.SetActive(visible);
		timedModeButton.GetMeshRenderer().gameObject.SetActive(visible);
		// PlayerPrefs.GetInt gives 0 for a missing key, so a mode never played shows RECORD: 0;
		// the records are reread on every show or hide.
		classicModeRecord.text = "RECORD: " + PlayerPrefs.GetInt("Slicer_ClassicModeRecord");
		timedModeRecord.text = "RECORD: " + PlayerPrefs.GetInt("Slicer_TimeAttackModeRecord");
	}
}
