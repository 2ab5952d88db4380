/*
 * Patrols back and forth and watches for the player. Each frame, while the shared static hit flag
 * is false, it tests the player's collider bounds against the EnemyEyes camera frustum and, on
 * sight, sets Alert and enables AggressiveEnemy; once hit is true it enables DefensiveEnemy
 * instead.
 */
using UnityEngine;
using System.Collections;

public class Patrol_fro_back : MonoBehaviour {
	bool change = true;
	bool firsttime = true;
	int check = 1;
	Plane[] planes;
	public bool Alert = false;
	public Camera EnemyEyes;
	public GameObject Player;
	public static bool hit;
	float calculatetime;
	
	// Use this for initialization
	void Start () {
		Startwalk();
	}
	
	// Update is called once per frame
	void Update () {
		if(!hit){
		planes = GeometryUtility.CalculateFrustumPlanes(EnemyEyes);
		if(GeometryUtility.TestPlanesAABB(planes, Player.collider.bounds)){
			EnemyAlert();
			}
		if(change == true && Alert == false){
			// Local forward times Time.deltaTime is one unit per second, so a 6 s walk leg covers
			// about 6 units.
			transform.Translate(Vector3.forward * Time.deltaTime);
			}
		else{		
			animation.Stop();
			}
		}		
		else{
			gameObject.GetComponent<DefensiveEnemy>().enabled = true;
			}
	}
	
	void Startwalk(){
		if(Alert == false){
			// check alternates between 1 and 4 through StandingTime: 1 faces 0° (the placed
			// rotation is kept on the very first leg), 4 faces 180°; once Alert is true no new leg
			// starts.
			if(check == 1 && change == true){
				if(firsttime == false){
					transform.rotation = Quaternion.Euler(0,0,0);
					}
				animation.Play("Walking");	
				StartCoroutine(WalkingTime());
			}
		else if(check == 4 && change == true){
				transform.rotation = Quaternion.Euler(0,180,0);
				animation.Play("Walking");	
				StartCoroutine(WalkingTime());
			}
		}
	}
	
	IEnumerator WalkingTime () {
		yield return new WaitForSeconds(6f);
		Stand();
	}
	
	void Stand(){
		animation.Play("IDLE");
		change = false;
		StartCoroutine(StandingTime());
	}
	
	IEnumerator StandingTime () {
		yield return new WaitForSeconds(2.5f);
		if(check == 1){
			check = 4;
			change = true;
			firsttime = false;
			Startwalk();
			
			}
		else{
			check = 1;
			change = true;
			firsttime = false;
			Startwalk();
			}	
	}
	
	public void EnemyAlert(){
		Alert = true;
		gameObject.GetComponent<AggressiveEnemy>().enabled = true;
	}
}
