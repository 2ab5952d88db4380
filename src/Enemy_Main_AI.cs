using UnityEngine;
using System.Collections;

/// <summary>
/// Patrol cycle: walk 4 seconds, stand 2.5 seconds, then turn to the next of four headings.
/// </summary>
public class Enemy_Main_AI : MonoBehaviour {
	
	public Camera EnemyEyes;
	bool once=true;
	public GameObject Player;
	public static bool hit;
	/// <summary>
	/// Set by this enemy's alert; the alert also stops every enemy's patrol through its AggressiveEnemy.
	/// </summary>
	public bool Alert=false;
	bool change=true;
	bool firsttime=true;
	bool PlayerFired;
	int check=1;
	Plane[] planes=null;
	 float calculatetime;
	
	// Use this for initialization
	void Start () {
		Startwalk();
	}
	
	// Update is called once per frame
	void Update () {
		// Moves forward at 1 unit per second while walking; change is false while standing.
		if(change)
		transform.Translate(Vector3.forward*Time.deltaTime);
		
	}
	
	void Startwalk()
	{
		if(!Alert)
		{
			if(check==1 && change)
			{
			   // On the first pass the enemy keeps its placed rotation. Later passes reset it to
			   // heading 0.
			   if(!firsttime)
			   {
			     transform.rotation=Quaternion.Euler(0,0,0);
			   }
				StartCoroutine(WalkingTime());	
			}
			else if(check==2 && change)
			{
				transform.rotation=Quaternion.Euler(0,90,0);
				StartCoroutine(WalkingTime());
			}
			else if(check==3 && change)
			{
				transform.rotation=Quaternion.Euler(0,180,0);
				StartCoroutine(WalkingTime());
			}
			else if(check==4 && change)
			{
				transform.rotation=Quaternion.Euler(0,-90,0);
				StartCoroutine(WalkingTime());
			}
		}
	}
	
	IEnumerator WalkingTime()
	{
		yield return new WaitForSeconds(4);
		Stand();	
	}
	void Stand()
	{
		change=false;
		StartCoroutine(StandingTime());	
		
	}
	IEnumerator StandingTime()
	{
		yield return new WaitForSeconds(2.5f);
		
		if(check==1)
		{
			check=2;
			change=true;
			Startwalk();
			
		}
		else if(check==2)
		{
			check=3;
			change=true;
			Startwalk();
		}
		else if(check==3)
		{
			check=4;
			change=true;
			Startwalk();
		}
		else if(check==4)
		{
			check=1;
			change=true;
			firsttime=false;
			Startwalk();
			
		}
			
	}
	
		/// <summary>
		/// Every object tagged Enemy must carry AggressiveEnemy, or GetComponent returns null and
		/// the loop fails.
		/// </summary>
		public void EnemyAlert()
	{
		GameObject[] Enemies= GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in Enemies)
		{
			print("hi");
			enemy.GetComponent<AggressiveEnemy>().enabled=true;
		}
		Alert=true;
	}
}
