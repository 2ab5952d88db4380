using UnityEngine;

public class Convey : MonoBehaviour {

	public GameObject Smoke;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StopSmoke()
	{
		
		// Hides the assigned Smoke object without destroying it.
		Smoke.SetActive(false);
	}
}
