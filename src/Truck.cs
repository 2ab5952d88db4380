/*
 * Drives a truck toward the object named "Humvee" until it is within Distance. It then hides its
 * smoke and driver and activates the Enemies group. FirstTime starts false and is set on arrival,
 * so the drop-off happens only once and the truck then stays put.
 */
using UnityEngine;

public class Truck : MonoBehaviour {

	GameObject destiny;
	public GameObject Driver;
	public GameObject smoke;
	public GameObject Enemies;
	public float Distance;
	public float Speed;
	bool FirstTime;
	bool Allowed;
	// Use this for initialization
	void Start () {
	
		destiny = GameObject.Find ("Humvee");
	}
	
	// Update is called once per frame
	void Update () {

		if (!FirstTime) {
			
			if(Vector3.Distance(gameObject.transform.position, destiny.transform.position)>Distance){
				gameObject.transform.LookAt(destiny.transform);
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
			}
			else{
				smoke.SetActive(false);
				Driver.SetActive(false);
				Enemies.SetActive(true);
				FirstTime=true;
			}

		}
		
	}
}
