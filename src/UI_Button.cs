using System;
using UnityEngine;

[System.Serializable]
public class UI_Button : MonoBehaviour {
	public Texture pressedStateTexture;
	
	private MeshRenderer meshRenderer;
	private Texture defaultStateTexture;

	// Awake runs before any Start, so the menus' Start methods find the renderer and the default
	// texture already taken.
	public virtual void Awake () {
		meshRenderer = (MeshRenderer)gameObject.GetComponent( typeof(MeshRenderer));
		defaultStateTexture = meshRenderer.material.mainTexture;
	}

	//returns true if meshRenderer is pressed
	//rewrite it if the button isn't a simple geometry shape
	public virtual bool IsPressed (Vector3 point) {
		// The hit area is the axis-aligned rectangle of lossyScale centred on the position, so it
		// assumes a unit quad with no rotation; z is ignored.
		if(new Rect(gameObject.transform.position.x - gameObject.transform.lossyScale.x/2, gameObject.transform.position.y - gameObject.transform.lossyScale.y/2, gameObject.transform.lossyScale.x, gameObject.transform.lossyScale.y).Contains(point)) {
			// With no pressed texture the button still reports presses but never changes its look.
			if(pressedStateTexture)
				if(meshRenderer.material.mainTexture == defaultStateTexture)
					meshRenderer.material.mainTexture = pressedStateTexture;
				else
					meshRenderer.material.mainTexture = defaultStateTexture;
			return true;
		}
		return false;
	}
	
	public virtual MeshRenderer GetMeshRenderer () {
		return meshRenderer;
	}
	
	public virtual Texture GetDefaultTexture () {
		return defaultStateTexture;
	}
	
	public virtual void SetDefaultTexture (Texture newTexture) {
		defaultStateTexture = newTexture;
	}
	
	/// <summary>
	/// Makes the pressed texture the current look and stored default, so a toggle that starts off
	/// shows the other state.
	/// </summary>
	public virtual void SwapTextures () {
		Texture tempTexture = defaultStateTexture;
		defaultStateTexture = pressedStateTexture;
		meshRenderer.material.mainTexture = pressedStateTexture;
		pressedStateTexture = tempTexture;
	}
}
