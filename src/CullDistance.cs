/*
 * When enabled, the camera hides layers 8, 9 and 10 beyond 30, 50 and 110 units.
 */
using UnityEngine;

public class CullDistance : MonoBehaviour 
{
	
	public bool EnableCullDistance;
	// Use this for initialization
	void Awake () 
	{
	
		Camera cam = GetComponent<Camera>();
		// Zero entries keep other layers at the far clip plane.
		float[] distances = new float[32];	
		
		if (EnableCullDistance)
		{
			distances[8]=30;
			distances[9]=50;
			distances[10]=110; 
		
			
			cam.layerCullDistances = distances;
		}
		
	}
	

}
