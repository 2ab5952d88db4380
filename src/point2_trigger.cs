using UnityEngine;

public class point2_trigger : MonoBehaviour {

	/// <summary>
	/// Static flag: set on any trigger enter, cleared on any exit.
	/// </summary>
	public static bool Point2_taken;
	
	// Use this for initialization
	void Start () {
		Point2_taken = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter()
	{
		Point2_taken = true;
	}
	
	
	
		void OnTriggerExit()
	{
		Point2_taken = false;
	}
}
