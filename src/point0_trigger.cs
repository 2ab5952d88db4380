using UnityEngine;

public class point0_trigger : MonoBehaviour {

	/// <summary>
	/// True while a collider is inside. Static, so it is shared by every instance. The first exit
	/// clears it.
	/// </summary>
	public static bool Point0_taken;
	// Use this for initialization
	void Start()
	{
		Point0_taken= false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
	void OnTriggerEnter(Collider other)
	{
		Point0_taken= true;
		print("taken");
	}
	
	
	
		void OnTriggerExit(Collider other)
	{
		Point0_taken= false;
		print("available");
	}

	
}
