using UnityEngine;

public class CameraRepeat : MonoBehaviour {

    public Transform CameraParent;
	
	// Update is called once per frame
	void Update () {
        // Copies only rotation, every frame, and leaves position to this object's own hierarchy.
        transform.rotation = CameraParent.rotation;
	}
}
