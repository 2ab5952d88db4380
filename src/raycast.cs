/*
 * Each frame casts a ray up to 10 units along the camera's forward direction and stores the
 * transform of any collider it hits in the static attach.
 */
using UnityEngine;

public class raycast : MonoBehaviour {
	
	public Camera cam;
	public RaycastHit ray;
	public static Transform attach;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		if(Physics.Raycast(cam.transform.position,cam.transform.forward,out ray,10.0f))
		{
			print(ray.collider.name);
			if(ray.collider)
			{
				attach = ray.collider.transform;
			}
		}
	}
	
	public void PlaceMine()
	{
		
	}
}
