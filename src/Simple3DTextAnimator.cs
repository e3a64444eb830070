/*
 * Shows a TextMesh message for a fixed time with an optional grow-and-turn entrance. Start records
 * the resting scale and rotation and hides the text. Show sets the text and the hide deadline and
 * resets scale or rotation. Update then moves the text back toward its resting pose each frame and
 * hides it once the deadline passes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Simple3DTextAnimator : MonoBehaviour {
	public string firstPartOfText;
	public float stayOnScreenDelay;
	public float scalingSpeed;
	public float rotationSpeed;
	
	private float hideTime;
	private MeshRenderer textMeshRenderer;
	private TextMesh textMesh;
	private Vector3 defaultScale;
	private Quaternion defaultRotation;
	
	public virtual void Start () {
		textMeshRenderer = (MeshRenderer)gameObject.GetComponent( typeof(MeshRenderer));
		textMesh = (TextMesh)gameObject.GetComponent( typeof(TextMesh));
		defaultScale = textMesh.gameObject.transform.localScale;
		defaultRotation = textMesh.gameObject.transform.rotation;
		
		textMeshRenderer.enabled = false; //hide	
	}
	
	public virtual void Update () {
		if(textMeshRenderer.enabled)
			if(hideTime < Time.time)
				textMeshRenderer.enabled = false;
			else {
				// Grows x and y by scalingSpeed per second until x reaches the resting x; with
				// speed 2 and resting x 1 this takes about half a second, and the last frame may
				// overshoot.
				if(textMesh.gameObject.transform.localScale.x < defaultScale.x) {
					Vector3 newScale = textMesh.gameObject.transform.localScale;
					newScale.x = textMesh.gameObject.transform.localScale.x + scalingSpeed*Time.deltaTime;
					textMesh.gameObject.transform.localScale = newScale;
					newScale = textMesh.gameObject.transform.localScale;
					newScale.y = textMesh.gameObject.transform.localScale.y + scalingSpeed*Time.deltaTime;
					textMesh.gameObject.transform.localScale = newScale;
				}
				// Compares the raw quaternion z component, which Show set to 0, with the resting
				// one.
				if(textMesh.gameObject.transform.rotation.z < defaultRotation.z) {
					Quaternion newRotation = textMesh.gameObject.transform.rotation;
					newRotation.z = textMesh.gameObject.transform.rotation.z + rotationSpeed*Time.deltaTime;
					textMesh.gameObject.transform.rotation = newRotation;
				}
			}
	}
	
	public virtual void Show (string secondPartOfText) {
		// A call while the text is visible is ignored, so the current message keeps its full time;
		// IsEnabled lets callers check first.
		if(!textMeshRenderer.enabled) {
			textMesh.text = firstPartOfText + secondPartOfText;
			hideTime = Time.time + stayOnScreenDelay;
			textMeshRenderer.enabled = true;
			if(scalingSpeed != 0)
				textMesh.gameObject.transform.localScale = new Vector3(0,0,0);
			if(rotationSpeed != 0) {
				Quaternion resetRotation = textMesh.gameObject.transform.rotation;
				resetRotation.z = 0;
				textMesh.gameObject.transform.rotation = resetRotation;
			}
		}
	}
	
	public virtual bool IsEnabled () {
		return textMeshRenderer.enabled;
	}
}
