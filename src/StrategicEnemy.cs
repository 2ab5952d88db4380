/*
 * Moves an enemy between cover points named point0, point1 and point2, firing from each before
 * relocating. Start disables AggressiveEnemy and Enemy_Main_AI and picks the nearest point more
 * than 0.5 units away; Update runs there through EnemyLife's AIpath, then faces the player and
 * starts a chained coroutine cycle of fire, squat and stand. Takecover marks the held point and
 * shrinks the search so BeforeChangingWait can rerun Start to choose another.
 */
using UnityEngine;
using System.Collections;

public class StrategicEnemy : MonoBehaviour {
	
	public GameObject[] cover;
	public GameObject Player;
	
	private GameObject takenCover;
	private Transform destination;	
	private float Distance;
	private float NearDistance;
	private int ChangeCover;
	private int IndexOfPresentCover;
	private int arrayindex;
	private int check;
	bool firsttime = true;
	bool Firecheck = true;
	
	bool changeSizeOfCover = true;
	private int IndexOfPresentCoverCheck = 5;
	private int checkTimes = 2;
	private string takenCoverName;
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
		gameObject.GetComponent<AggressiveEnemy>().enabled = false;
		gameObject.GetComponent<Enemy_Main_AI>().StopAllCoroutines();
		gameObject.GetComponent<Enemy_Main_AI>().enabled = false;
		// Only the first run sizes the array for all three points; later runs use the two-slot
		// array Takecover allocates, since one index is skipped.
		if(changeSizeOfCover == true){
			cover = new GameObject[3];
		}
		print ("outofloop");
		NearDistance = float.MaxValue;
		for(check=0;check<=checkTimes;check++){
		// Example: if the present cover was point1, IndexOfPresentCoverCheck is 1, so checks 0 and
		// 2 fill slots 0 and 1 of the two-slot array.
		if(check != IndexOfPresentCoverCheck){
		print (check);
			cover[arrayindex] = GameObject.Find("point"+check);
			Distance = Vector3.Distance(cover[arrayindex].transform.position,transform.position);
			// Points 0.5 units away or closer are never chosen, the same radius Update treats as
			// arrived; index 0 seeds NearDistance and later points replace it only when strictly
			// nearer.
			if(Distance > 0.5){
				if(check == 0){
					NearDistance = Distance;
					destination = cover[arrayindex].transform;
					IndexOfPresentCover = check;
		}
				else if(NearDistance>Distance){
					NearDistance = Distance;
					destination = cover[arrayindex].transform;
					IndexOfPresentCover = check;
			}
		}
		arrayindex = arrayindex +1;
		}
		}
		print (IndexOfPresentCover);
		firsttime = true;
		Firecheck = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(destination.position,transform.position)>0.5f){
			if(firsttime == true){
			animation.Play ("Run");
			transform.LookAt(destination);
			GetComponent<EnemyLife>().AIpath.SetDestination(destination.position);
			if(transform.position.x == destination.transform.position.x){
				if(transform.position.x == destination.transform.position.x){
					firsttime = false;
					}	
				}
			}
		}
		else{
		transform.LookAt(Player.transform);	
			if(Firecheck == true){
			Fire();
			}
		}
	}
	
	void Fire(){
		animation.wrapMode = WrapMode.Loop;
		animation.Play ("Fire_standing");
		Firecheck = false;
		// ChangeCover counts Fire calls: at the first cover it fires at 0, 1 and 2 and moves on
		// the third; Takecover resets it to 0 before the increment, so each later cover moves on
		// its second Fire.
		if(ChangeCover == 2){
			print ("Change");
			Takecover();
			StartCoroutine(BeforeChangingWait());
		}
		else{
		StartCoroutine(StandWait ());
		}
		ChangeCover = ChangeCover + 1; 
	}
	
	IEnumerator StandWait () {
		yield return new WaitForSeconds(5f);
		Sitting();
	}
	
	void Sitting(){
			animation.wrapMode = WrapMode.Once;
			animation.Play ("From_standing_to_squat");
			StartCoroutine(SittingWait ());
	}
	
	IEnumerator SittingWait () {
		yield return new WaitForSeconds(1f);
		Sit();
	}
	
	void Sit(){
			animation.wrapMode = WrapMode.Loop;
			animation.Play ("LookingAround_Squat");
			StartCoroutine(SitWait ());
	}
	
	IEnumerator SitWait () {
		yield return new WaitForSeconds(3f);
		Standing ();
	}
		
	void Standing(){
			animation.wrapMode = WrapMode.Once;
			animation.Play ("From_squat_to_standing");
			StartCoroutine(StandingWait ());
	}
	
	IEnumerator StandingWait () {
		yield return new WaitForSeconds(0.95f);
		Fire();
	}
	
	IEnumerator BeforeChangingWait(){
		yield return new WaitForSeconds(5f);
		print ("TimetoChange");
		Start();
	}
	
	void Takecover(){
		IndexOfPresentCoverCheck = IndexOfPresentCover;			
		ChangeCover = 0;
		changeSizeOfCover = false;
			
		switch (destination.gameObject.name){
		case "point0":
			// The previously held point gets its name back and the new one is renamed taken, so
			// GameObject.Find("point"+n) no longer finds the held point.
			if(takenCover != null){
				takenCover.gameObject.name = takenCoverName;
				
				}
			takenCoverName = "point0";
			destination.gameObject.name = "taken";
			takenCover = destination.gameObject;
			arrayindex =0;
			cover = new GameObject[2];
			break;
			
		case "point1":
			if(takenCover != null){
				takenCover.gameObject.name = takenCoverName;
				
				}
			takenCoverName = "point1";
			destination.gameObject.name = "taken";
			takenCover = destination.gameObject;	
			arrayindex =0;
			cover = new GameObject[2];
			break;	
			
		case "point2":
			if(takenCover != null){
				takenCover.gameObject.name = takenCoverName;
				
				}
			takenCoverName = "point2";
			destination.gameObject.name = "taken";
			takenCover = destination.gameObject;	
			arrayindex =0;
			cover = new GameObject[2];
			break;	
			}
	
		}
}
