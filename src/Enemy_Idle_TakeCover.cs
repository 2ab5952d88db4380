/*
 * Drives an enemy that, once the player is within 10 units of its alert point, runs to a cover
 * object and then alternates between firing at the player and strafing sideways. Update acts on
 * flags set by TakeCover and the coroutines. CoverCheck moves the enemy toward cover until it is
 * within 1 unit, and then Fire starts FireTimming. After timetofire seconds that picks a strafe
 * direction and starts MoveRight or MoveLeft, and each of those calls Fire again after timetoRun
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Idle_TakeCover : MonoBehaviour {



	public GameObject Alert;
	public GameObject Player;
	public GameObject Cover;
	public GameObject Face;
	public int timetofire;
	public int timetoRun;
	public float ForwardSpeed;
	public float Speed;
	bool FireCheck;
	bool MovementCheck;
	bool CoverCheck;
	bool LeftRightCheck;
	bool RightCheck;
	bool LeftCheck;
	Animator EnemyAnim;

	
	// Use this for initialization
	void Start () {
		
		Player = GameObject.Find ("Player");
		EnemyAnim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!EnemyAnim.GetBool("Alert") && Vector3.Distance(Alert.transform.position,Player.transform.position) < 10) {
			
			EnemyAnim.SetBool("Alert",true);
			TakeCover ();
			
		}
		if (CoverCheck ) {
			
			gameObject.transform.LookAt(Cover.transform);
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * ForwardSpeed);

			// Clearing CoverCheck in the same frame as Fire stops the next frame from calling Fire
			// again and starting a second FireTimming.
			if(Vector3.Distance(gameObject.transform.position,Cover.transform.position) < 1) {

				Fire();
				CoverCheck = false;
			}


					
		}

		if (FireCheck) {

			gameObject.transform.LookAt(Player.transform);
			EnemyAnim.SetBool("Fire",true);
		}


		if(RightCheck) {

			gameObject.transform.LookAt(Player.transform);
			// Because Translate uses local space after LookAt, Vector3.right steps perpendicular
			// to the line to the player.
			gameObject.transform.Translate(Vector3.right * Time.deltaTime * Speed);
		}

		if (LeftCheck) {

			gameObject.transform.LookAt(Player.transform);
				gameObject.transform.Translate(Vector3.left * Time.deltaTime * Speed);
		}
	}
		
	void TakeCover() {
		CoverCheck = true;
	}

	void Fire() {
		
		FireCheck = true;
		StartCoroutine (FireTimming ());
	}
	IEnumerator FireTimming() {
		
		yield return new WaitForSeconds(timetofire);
		FireCheck = false;
		EnemyAnim.SetBool ("Fire",false);
		RightCheck = false;
		LeftCheck = false;
		// LeftRightCheck alternates the direction. When it is false, right is picked and the flag
		// becomes true; the next time left is picked and the flag is reset. A cover tagged "Right"
		// forces right every time. Example with an untagged cover: right, left, right, left.
		if (Cover.tag =="Right" || LeftRightCheck == false) {

			EnemyAnim.SetBool("Right",true);
			LeftRightCheck= true;
			RightCheck = true;
			StartCoroutine(MoveRight());
			
		}

		else {

			EnemyAnim.SetBool("Left",true);
			LeftRightCheck = false;
			LeftCheck= true;
			StartCoroutine(MoveLeft());
			
		}
		MovementCheck = true;
	}



	IEnumerator MoveLeft() {

		yield return new WaitForSeconds(timetoRun);
		LeftCheck = false;
		EnemyAnim.SetBool ("Fire",true);
		EnemyAnim.SetBool ("Left",false);
		Fire ();
	}

	IEnumerator MoveRight() {

		yield return new WaitForSeconds(timetoRun);
		RightCheck = false;
		EnemyAnim.SetBool ("Fire",true);
		EnemyAnim.SetBool ("Right",false);
		Fire ();
	}
}
