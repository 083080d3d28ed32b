/*
 * Moves this object around a target each frame from mouse motion, keeping it a fixed distance away
 * and facing the target. Start seeds the yaw (x) and pitch (y) from the current rotation.
 * LateUpdate adds the mouse deltas, limits pitch through ClampAngle and then sets the rotation and
 * position together.
 */
using UnityEngine;
using System;
 
[System.Serializable]
public partial class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float xSpeed;
    public float ySpeed;
    public float yMinLimit;
    public float yMaxLimit;
    private float x;
    private float y;
 
    public MouseOrbit()
    {
        distance = 10.0f;
        xSpeed = 250.0f;
        ySpeed = 120.0f;
        yMinLimit = -20;
        yMaxLimit = 80;
    }
 
    public virtual void Start()
    {
        Vector3 angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
 
        // Freezing rotation keeps physics from turning the body against the rotation this script
        // sets.
        if (this.GetComponent<Rigidbody>())
            this.GetComponent<Rigidbody>().freezeRotation = true;
    }
 
    public virtual void LateUpdate()
    {
        if (target)
        {
            // Each axis unit times speed times 0.02 gives degrees; an axis value of 1 with xSpeed
            // 250 adds 5 degrees.
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
 
            y = ClampAngle(y, yMinLimit, yMaxLimit);
 
            // EulerAngles takes radians, so 90 becomes about 1.5708.
            Quaternion rotation = Quaternion.EulerAngles(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, 0);
            // Rotating the backward offset puts the object distance units behind the target along
            // its view direction.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
 
            this.transform.rotation = rotation;
            this.transform.position = position;
        }
    }
 
    public static float ClampAngle(float angle, float min, float max)
    {
        // Only one turn is removed, so -370 becomes -10, which then lies inside the default -20 to
        // 80 range.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
    public virtual void Main() {}
}
