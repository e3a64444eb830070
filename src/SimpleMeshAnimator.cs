/*
 * Plays entries of a simpleAnimation array on this object's transform, starting with the first at
 * Start, and can show the mesh while one runs and hide it when it ends.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SimpleMeshAnimator : MonoBehaviour {
	public simpleAnimation[] animations;
	
	public bool changeVisibility = false;
	private int currentAnimationID;
	
	private MeshRenderer meshRenderer;
	
	public SimpleMeshAnimator() {
		// -1 means no animation is playing, so Update does nothing.
		currentAnimationID = -1;
	}

	public virtual void Start () {
		meshRenderer = (MeshRenderer)gameObject.GetComponent( typeof(MeshRenderer));
		
		StartAnimation(0);
	}

	public virtual void Update () {
		if(currentAnimationID >= 0) {
			// Animate sets the finish time to 0 once it has passed, so the next frame ends
			// playback here.
			if(animations[currentAnimationID].GetFinishTime() > 0) {
				animations[currentAnimationID].Animate(gameObject.transform);
			}
			else {
				if(changeVisibility)
					SetVisible(false);
				currentAnimationID = -1;
			}
		}
	}
	
	public virtual void StartAnimation (int animationID) {
		currentAnimationID = animationID;
		animations[currentAnimationID].Start(gameObject.transform);
		if(changeVisibility)
			SetVisible(true);
	}
	
	public virtual void SetVisible (bool visibility) {
		meshRenderer.enabled = visibility;
	}
}
