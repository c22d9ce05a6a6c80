/*
 * Every frame, turns this object's forward axis toward a camera, Camera.main unless one is
 * assigned.
 */
using UnityEngine;


public class Billboard : MonoBehaviour
{
	public Camera cameraToFace;
	
	void Start()
	{	
		if(null == cameraToFace)
		{
			cameraToFace = Camera.main;
		}
	}	
	void Update()
	{
		transform.LookAt(cameraToFace.transform.position);	
	}
}
