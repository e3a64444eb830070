/*
 * Holds one timed scale-and-rotation animation. Start puts a transform into its initial pose and
 * sets the finish time, and Animate then changes it at constant rates each frame until that time
 * passes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class simpleAnimation {
	public Vector3 initialScale;
	public Vector3 initialRotation;
	
	public float duration;
	public Vector3 scalingSpeed;
	public Vector3 rotationSpeed;
	
	/// <summary>
	/// It is 0 before Start and after Animate sees the deadline pass, and callers read 0 as
	/// finished.
	/// </summary>
	private float finishTime;
	
	public virtual float GetFinishTime () {
		return finishTime;
	}
	
	public virtual void SetFinishTime (float newTime) {
		finishTime = newTime;
	}

	public virtual void Start (Transform transform) {
		transform.localScale = this.initialScale;
		// Only the quaternion's x, y and z are replaced with initialRotation's values; w keeps its
		// current value.
		Quaternion newRotation = transform.rotation;
		newRotation.x = this.initialRotation.x;
		transform.rotation = newRotation;
		newRotation = transform.rotation;
		newRotation.y = this.initialRotation.y;
		transform.rotation = newRotation;
		newRotation = transform.rotation;
		newRotation.z = this.initialRotation.z;
		transform.rotation = newRotation;
		
		finishTime = Time.time + this.duration;
	}
	
	public virtual void Animate (Transform transform) {
		if (finishTime < Time.time) {
			// Zeroing it is the end signal read through GetFinishTime; the frame that does this
			// leaves the transform unchanged.
			finishTime = 0;
			return;
		}
		
		Vector3 newScale = transform.localScale;
		// Each axis changes by its rate per second: with scalingSpeed.x at 0.5 and 60 frames per
		// second, x grows by about 0.0083 per frame.
		newScale.x = transform.localScale.x + scalingSpeed.x*Time.deltaTime;
		transform.localScale = newScale;
		newScale = transform.localScale;
		newScale.y = transform.localScale.y + scalingSpeed.y*Time.deltaTime;
		transform.localScale = newScale;
		newScale = transform.localScale;
		newScale.z = transform.localScale.z + scalingSpeed.z*Time.deltaTime;
		transform.localScale = newScale;
		
		Quaternion newRotation = transform.rotation;
		newRotation.x = transform.rotation.x + rotationSpeed.x*Time.deltaTime;
		transform.rotation = newRotation;
		newRotation = transform.rotation;
		newRotation.y = transform.rotation.y + rotationSpeed.y*Time.deltaTime;
		transform.rotation = newRotation;
		newRotation = transform.rotation;
		newRotation.z = transform.rotation.z + rotationSpeed.z*Time.deltaTime;
		transform.rotation = newRotation;
	}
}
