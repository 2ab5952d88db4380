using UnityEngine;

public class Enemy_Right_Collision : MonoBehaviour {
	public static bool right_flag=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

void OnTriggerEnter(Collider collide) 
	{
		right_flag=true;
		print("Right");
		
	}
}
