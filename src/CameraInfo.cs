/*
 * Exposes the mouse position in world space and the visible world rectangle of a camera through
 * static properties. Awake binds static delegates to this instance's camera, so the properties
 * only work after some CameraInfo has woken, and the last one to wake is the one used.
 */
using UnityEngine;

public class CameraInfo : MonoBehaviour
{
    public Camera cam;
    private delegate Vector3 v3Delegate();
    private static v3Delegate findMousePos;
    private delegate Bounds boundsDelegate();
    private static boundsDelegate findCamerBounds;

    void Awake()
    {
        // Falls back to the main camera when none is assigned in the inspector.
        if (cam == null)
            cam = Camera.main;
        findMousePos = delegate () {
            Vector3 r = cam.ScreenToWorldPoint(Input.mousePosition);
            // Flattens to the z = 0 plane so the result can be compared with 2D positions.
            r.z = 0;
            return r;
        };
        findCamerBounds = delegate() {
            // Treats the camera as orthographic. For example, 1920x1080 pixels with
            // orthographicSize 5 gives a height of 10 and a width of about 17.78.
            float camW = (float)cam.pixelWidth / cam.pixelHeight, camH = cam.orthographicSize * 2;
            Vector3 s = new Vector3(camW * camH, camH);
            return new Bounds(cam.transform.position, s);
        };
    }

    public static Vector3 mousePosition
    {
        get { return findMousePos(); }
    }

    public static Bounds bounds
    {
        get { return findCamerBounds(); }
    }
}
