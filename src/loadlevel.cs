/*
 * Requests loading the scene named sceneName on every frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class loadlevel : MonoBehaviour {	
	public string sceneName = string.Empty;

	public virtual void Start () {
	
	}

	public virtual void Update () {
		// Load a level
		Application.LoadLevel(sceneName);
	}
}
