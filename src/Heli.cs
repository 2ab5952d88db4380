/*
 * Controls a helicopter that flies forward at 18 units per second for 12 seconds, then hovers
 * facing the player and fires a bullet and muzzle flash at most every 3 seconds. Firing also
 * follows a repeating window: TimetoFire waits 40 seconds and then disables fire, and
 * TimetoStopFire re-enables it 10 seconds later and restarts TimetoFire. DestroyHeli takes damage
 * from outside; on the third call the helicopter gains a Rigidbody, stops flying and is destroyed
 * after 6.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Heli : MonoBehaviour {

	public GameObject Gun;
	public GameObject LifeBar;
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	public GameObject Player;
	GameObject Playerbody;
	GameObject BulletPostion;
	public GameObject HeliPad;
	public GameObject Fire1;
	public GameObject Gate;
	bool Fire = true;
	bool FirstTime = true;
	bool TakeOff;
	public bool DestroyMuzzle;
	public bool Flying;
	bool FireDelay = true;
	int HeliLife = 3;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");

		BulletPostion = Gun;
		Playerbody = GameObject.Find ("body");
		gameObject.transform.LookAt (HeliPad.transform);
		StartCoroutine (TimetoFire ());
	
	}
	
	// Update is called once per frame
	void Update () {

		if (DestroyMuzzle) {
						// During the 10-second pause, objects tagged "Helimuzzle" are removed at a
						// rate of one per frame.
						if (GameObject.FindGameObjectWithTag ("Helimuzzle")) {
								Destroy (GameObject.FindGameObjectWithTag ("Helimuzzle"));
						}
				}
				BulletPostion.transform.LookAt (Playerbody.transform);

		
		// FirstTime makes takingoff run only on the first Update, so only one timetakingoff
		// coroutine starts.
		if (FirstTime) {

						takingoff ();
						FirstTime = false;
				}
		if (TakeOff) {
			
			gameObject.transform.Translate (Vector3.forward * Time.deltaTime * 18);
			
		}
		if (Flying) {
			gameObject.transform.LookAt(Player.transform);
			// FireDelay is the 3-second cooldown that TimetoDelayFire resets; Fire is the
			// 40-second on, 10-second off window.
			if (Fire && FireDelay) {
				
				
				
				// BulletClone holds only the newest bullet, so the Translate below moves only that
				// one.
				BulletClone = Instantiate (Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				Instantiate (Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation);
				FireDelay = false;
				StartCoroutine (TimetoDelayFire ());

			}
				}
		if (BulletClone) {
						
			BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 50);

				}


	}	

	void takingoff(){
		
		TakeOff = true;
		StartCoroutine (timetakingoff ());
	}
	
	IEnumerator timetakingoff(){
		
		yield return new WaitForSeconds(12);
		TakeOff = false;
		Flying = true;
		
	}

	IEnumerator TimetoDelayFire(){

		yield return new WaitForSeconds(3);
		FireDelay = true;
	}

	IEnumerator TimetoStopFire(){
		yield return new WaitForSeconds(10);
		DestroyMuzzle = false;
		Fire = true;
		StartCoroutine (TimetoFire ());
		
	}
	
	IEnumerator TimetoFire(){
		
		yield return new WaitForSeconds(40);
		DestroyMuzzle = true;
		Fire = false;
		StartCoroutine (TimetoStopFire ());
	}

	public void DestroyHeli(){

		// Once life has reached 0, later calls return early, so the death sequence runs only once.
		if (HeliLife <= 0)
			return;
		HeliLife--;
		// Each hit takes 0.2 off the bar's z scale, so three hits remove 0.6 in total.
		LifeBar.transform.localScale -= new Vector3 (0, 0, 0.2f);
		if (HeliLife <= 0) {
			LifeBar.SetActive(false);
			gameObject.AddComponent<Rigidbody>();
			Fire1.SetActive(true);
			Flying = false;
			Gate.SetActive(false);
			Destroy (gameObject, 6.5f);				
		}
	}
		
}
