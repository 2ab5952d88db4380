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
		// Velocity is 20 units per second along world X. GernadeThrow on gernade1 is enabled three
		// seconds later.
		gernade.velocity = new Vector3(20,0,0);
		StartCoroutine(WaitFor());
	}
	
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds(3f);
		gernade1.GetComponent<GernadeThrow>().enabled =  true;
	}
}
