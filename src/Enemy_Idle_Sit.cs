/*
 * Drives an enemy that, once the player is within 10 units of its alert point, loops between
 * firing in place and walking toward the player. The coroutines set the flags that Update acts on.
 * Fire starts FireTimming, which after timetositfire seconds switches to walking and starts
 * RunningTime, which after timetositwalk seconds calls Fire again.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Idle_Sit : MonoBehaviour {

	public GameObject Alert;
	public GameObject Player;
	public int timetositfire;
	public int timetositwalk;
	public float ForwardSpeed;
	bool FireCheck;
	bool walkCheck;
	Animator EnemyAnim;

	// Use this for initialization
	void Start () {

		Player = GameObject.Find ("Player");
		EnemyAnim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		// The Animator "Alert" bool acts as a one-shot latch, so the Fire cycle is started only
		// once.
		if (!EnemyAnim.GetBool("Alert") && Vector3.Distance (Alert.transform.position, Player.transform.position) < 10) {

			EnemyAnim.SetBool("Alert",true);
			Fire ();

		}

		if (FireCheck ) {

			gameObject.transform.LookAt(Player.transform);


		}

		if(walkCheck) {

			gameObject.transform.LookAt(Player.transform);
			// Translate works in local space, so after LookAt the forward step heads straight at
			// the player.
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * ForwardSpeed);
			
			
		}
	}

	void Fire() {
		
		FireCheck = true;
		StartCoroutine (FireTimming ());
	}
	IEnumerator FireTimming() {
		
		yield return new WaitForSeconds(timetositfire);
		FireCheck = false;
		EnemyAnim.SetBool ("Reload",true);
		EnemyAnim.SetBool ("Move",true);
		EnemyAnim.SetBool ("Fire",false);
		walkCheck = true;
		StartCoroutine (RunningTime ());

	}
	
	IEnumerator RunningTime() {
		
		yield return new WaitForSeconds(timetositwalk);
		walkCheck=false;
		EnemyAnim.SetBool ("Reload",false);
		EnemyAnim.SetBool ("Fire",true);
		Fire ();
	}
}
