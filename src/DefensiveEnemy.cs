/*
 * Sends an enemy to the nearest of the cover points point0, point1 and point2, then loops fire and
 * crouch animations there. Start turns off AggressiveEnemy and Enemy_Main_AI and picks the closest
 * point. Update steers through EnemyLife's AIpath until the enemy is within 0.5 units, then faces
 * Player. The first Fire starts a timed chain: 5 s firing, 1 s squatting down, 3 s looking around,
 * 0.95 s standing up, then Fire again.
 */
using UnityEngine;
using System.Collections;


public class DefensiveEnemy : MonoBehaviour {
public GameObject[] cover;
public GameObject Player;
private bool firsttime = true, Firecheck =true;
private Transform destination;
private float Distance, NearDistance;
	
	
	// Use this for initialization
	void Start () {
	
	gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
		gameObject.GetComponent<AggressiveEnemy>().enabled = false;
	
	gameObject.GetComponent<Enemy_Main_AI>().StopAllCoroutines();
	gameObject.GetComponent<Enemy_Main_AI>().enabled = false;

		cover = new GameObject[3];
	
		// Keeps the smallest distance seen. For distances 7, 4 and 9, the destination is point1;
		// on a tie the earlier point is kept.
		for(int i = 0; i <= 2; i++)
		{
		cover[i]= GameObject.Find("point" + i);
		print(cover[i].ToString());
		
		Distance = Vector3.Distance(cover[i].transform.position,transform.position);
		
			if(i == 0)
			{
			NearDistance = Distance;
			
			destination = cover[i].transform;
			}else if(NearDistance > Distance)
			{
			NearDistance = Distance;
			destination = cover[i].transform;
			
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if(Vector3.Distance(destination.position,transform.position) > .5f)
		{
		
			if(firsttime)
			{
			animation.Play("Run");
			transform.LookAt(destination);
			GetComponent<EnemyLife>().AIpath.SetDestination(destination.position);
			print(destination.gameObject.name);
			
				if(transform.position.x == destination.transform.position.x)
				{
				
					if(transform.position.x == destination.transform.position.x)
							firsttime = false;
				
				}
			}
				}
				else
		{
			transform.LookAt(Player.transform);
		
		// Firecheck is cleared by the first Fire and is not set again here, so the coroutine
		// chain, not Update, repeats the firing.
		if(Firecheck)
		Fire();}
	
		
	}
	
	void Fire()
	{
	animation.wrapMode = WrapMode.Loop;
	animation.Play("Fire_standing");
	Firecheck = false;
	StartCoroutine(StandWait());
	}
	
	IEnumerator StandWait()
	{
	
	
	yield return new WaitForSeconds(5);
	
	Sitting();
	
	}
	
	void Sitting()
	{
	animation.wrapMode = WrapMode.Once;
	animation.Play("From_standing_to_squat");
	StartCoroutine(SittingWait());
	}
	
	
	IEnumerator SittingWait()
	{
	yield return new WaitForSeconds(1);
	
	Sit();
	}
	
	void Sit()
	{
	animation.wrapMode = WrapMode.Loop;
	animation.Play("LookingAround_Squat");
	StartCoroutine(SitWait());
	}
	
	IEnumerator SitWait()
	{
	
	yield return new WaitForSeconds(3);
	
	Standing();
	}
	
	void Standing()
	{
	animation.wrapMode = WrapMode.Once;
	animation.Play("From_squat_to_standing");
	StartCoroutine(StandingWait());
	}
	
	
	IEnumerator StandingWait()
	{
	yield return new WaitForSeconds(.95f);
	
	Fire();
	}
}
