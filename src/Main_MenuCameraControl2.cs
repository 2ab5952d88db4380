using UnityEngine;
public class Main_MenuCameraControl2 : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{



		

	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		



		
	}
	


}
