using UnityEngine;

public class point1_trigger : MonoBehaviour {

	/// <summary>
	/// Static flag: set on any trigger enter, cleared on any exit.
	/// </summary>
	public static bool Point1_taken;
	
	// Use this for initialization
	void Start () {
		Point1_taken = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter()
	{
		Point1_taken = true;
	}
	
	
	
		void OnTriggerExit()
	{
		Point1_taken = false;
	}
}
