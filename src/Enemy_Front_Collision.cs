using UnityEngine;

public class Enemy_Front_Collision : MonoBehaviour {
	/// <summary>
	/// Static, shared by every instance, and set on any trigger entry. It is never reset here.
	/// </summary>
	public static bool front_flag=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

void OnTriggerEnter(Collider collide) 
	{
		front_flag=true;
		print("Front");
		
	}
}
