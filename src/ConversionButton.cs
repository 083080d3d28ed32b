/*
 * Pulses the object's scale between 1.0 and 1.1 each frame, using sine or cosine of time so that
 * two buttons can pulse out of step.
 */
using UnityEngine;

public class ConversionButton : MonoBehaviour {

	public bool IsSinus;
	public float speed;

	Transform mytransform;

	public void Awake () {

		mytransform = transform;

	}

	void LateUpdate () {

		float value =   1.05f + (IsSinus ? Mathf.Sin(Time.time * speed) : Mathf.Cos(Time.time * speed)) * 0.05f;

		mytransform.localScale = new Vector3(value,value,value);

	}

}
