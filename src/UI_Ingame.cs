/*
 * Runs the in-game HUD and pause menu. Update turns each left-button release into a point on the
 * UI plane and tests it against the buttons. The pause button toggles the pause, and while
 * Time.timeScale is 0 the menu buttons act. ShowPauseMenu ties the pause to timeScale and to the
 * menu's visibility. SetStats writes the score, the record and either the time or a lives bar.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UI_Ingame : MonoBehaviour {
	public float UI_LayerOffsetZ;
	
	public TextMesh loading;
	public TextMesh scoreUI;
	public TextMesh recordUI;
	public TextMesh timeUI;
	public MeshRenderer lifesUI;
	public MeshRenderer overlay; 
	
	public UI_Button pauseButton;
	public UI_Button resumeButton;
	public UI_Button restartButton;
	public UI_Button musicButton;
	public UI_Button soundButton;
	public UI_Button exitButton;

	public SoundManager soundManager;
	
	/// <summary>
	/// Width of one life in the lives bar; 0 means it has not been measured yet.
	/// </summary>
	private float lifesUI_ScaleUnit;
	private float lifesUI_oldPositionX;
	private bool disabledResume = false;
	
	public virtual void Start () {
		ShowPauseMenu(false);
		if(loading.gameObject.activeSelf)
			loading.gameObject.SetActive(false);
		if(!soundManager.GetMusicEnabled())
			musicButton.SwapTextures();
		if(!soundManager.GetSoundsEnabled())
			soundButton.SwapTextures();
	}

	public virtual void Update () {
		if (Input.GetMouseButtonUp(0)) {
			// The z passed is a distance from the camera, chosen so the point lands on the plane
			// at UI_LayerOffsetZ.
			Vector3 worldMouseClickPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,UI_LayerOffsetZ - Camera.main.gameObject.transform.position.z));
			
			if(pauseButton.IsPressed(worldMouseClickPos))
				if(Time.timeScale > 0)
					ShowPauseMenu(true);
				else
					ShowPauseMenu(false);
			
			// Checked after the pause button, so the same click that pauses also reaches the menu
			// buttons.
			if(Time.timeScale == 0) {
				if(!disabledResume)
					if(resumeButton.IsPressed(worldMouseClickPos))
						ShowPauseMenu(false);
				if(restartButton.IsPressed(worldMouseClickPos)) {
					loading.gameObject.SetActive(true);
					// Time.timeScale keeps its value across scene loads, so the pause is lifted
					// before this scene reloads.
					ShowPauseMenu(false);
					Application.LoadLevel(Application.loadedLevel);
				}
				if(musicButton.IsPressed(worldMouseClickPos))
					soundManager.MusicSwitch();
				if(soundButton.IsPressed(worldMouseClickPos))
					soundManager.SoundsSwitch();
				if(exitButton.IsPressed(worldMouseClickPos)) {
					loading.gameObject.SetActive(true);
					Time.timeScale = 1;
					Application.LoadLevel(1);
				}
			}
		}
	}
	
	public virtual void ShowPauseMenu (bool visible) {
		if(visible)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	
		overlay.enabled = visible; //pause menu
		if(!disabledResume)
			resumeButton.GetMeshRenderer().enabled = visible;
		restartButton.GetMeshRenderer().enabled = visible;
		musicButton.GetMeshRenderer().enabled = visible;
		soundButton.GetMeshRenderer().enabled = visible;
		exitButton.GetMeshRenderer().enabled = visible;
	}
	
	public virtual void DisableResume (bool isDisabled) {
		disabledResume = isDisabled;
	}
	
	public virtual void SetStats (int newScore, int newRecord, int newTime, int newLifes) {
		// A positive time selects the timed layout and hides the lives bar; otherwise the time
		// text is hidden.
		if(newTime > 0) {
			timeUI.text = newTime.ToString();
			lifesUI.gameObject.SetActive(false);
		}
		else {
			timeUI.gameObject.SetActive(false);
			Vector2 lifesTextureScale = lifesUI.material.mainTextureScale;
			// The texture is tiled once per life along x.
			lifesTextureScale.x = newLifes;
			lifesUI.material.mainTextureScale = lifesTextureScale;
			// The first call measures one life as the current x scale and sets the left-edge
			// anchor 1.5 of those units left of the centre.
			if(lifesUI_ScaleUnit == 0) {
				lifesUI_ScaleUnit = lifesUI.gameObject.transform.localScale.x;
				lifesUI_oldPositionX = lifesUI.gameObject.transform.position.x - lifesUI_ScaleUnit*1.5f;
				lifesTextureScale = lifesUI.material.mainTextureScale;
				lifesTextureScale.x = newLifes;
				lifesUI.material.mainTextureScale = lifesTextureScale;
			} else {
				Vector3 lifesPosition = lifesUI.gameObject.transform.position;
				// Keeps the left edge fixed: with a unit of 1 and an anchor of -1.5, three lives
				// put the centre at 0 and two put it at -0.5, both with the left edge at -1.5.
				lifesPosition.x = lifesUI_oldPositionX + lifesUI_ScaleUnit/2 * newLifes;
				lifesUI.gameObject.transform.position = lifesPosition;
			}
			Vector3 lifesScale = lifesUI.gameObject.transform.localScale;
			lifesScale.x = lifesUI_ScaleUnit*newLifes;
			lifesUI.gameObject.transform.localScale = lifesScale;
		}
		scoreUI.text = newScore.ToString();
		recordUI.text = newRecord.ToString();
	}
}
