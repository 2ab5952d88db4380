using UnityEngine;
using System.Collections;

public class GernadeandMineControl : MonoBehaviour {

	public Rigidbody gernade;
	public GameObject gernade1;
	public Camera cam;
	
	void Start () {
		GernadeThrowing();
	}
	
	void Update () {
		
	}
	
	void GernadeThrowing()
	{
		print("hi");
		gernade.transform.rotation = cam.transform.rotation;
		// Velocity is 20 units per second along the camera's view. GernadeThrow on gernade1 is enabled
		// three seconds later.
		gernade.velocity = gernade.transform.forward * 20;
		StartCoroutine(WaitFor());
	}
	
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds(3f);
		gernade1.GetComponent<GernadeThrow>().enabled =  true;
	}
}
