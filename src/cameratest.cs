using UnityEngine;

public class cameratest : MonoBehaviour {
	
	public Camera cam;
	public GameObject enemy;
	
	Plane[] planes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		planes = GeometryUtility.CalculateFrustumPlanes(cam);
		if(GeometryUtility.TestPlanesAABB(planes, enemy.collider.bounds)){
			Debug.Log("Object inside frustum");
		}
		else{
			Debug.Log("Object not visible");
		}
	
	}
}
