/*
 * A soldier waits until the player is within 10 units of the Alert object, then loops for good. It
 * faces and fires at the player for timetofire seconds, runs toward the player at ForwardSpeed for
 * timetoRun seconds, then fires again. The animator's Alert bool latches, so the loop is started
 * only once.
 */
using UnityEngine;
using System.Collections;


public class Enemy : MonoBehaviour {
	
	public GameObject Player;
	public GameObject Alert;
	public int timetofire;
	public int timetoRun;
	public float ForwardSpeed;
	
	
	bool FireCheck;
	bool RunCheck;
	
	Animator EnemyAnim;
	
	
	// Use this for initialization
	void Start () {
	Player=GameObject.Find("Player");
	EnemyAnim=gameObject.GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!EnemyAnim.GetBool("Alert") && Vector3.Distance(Alert.transform.position,Player.transform.position)<10)
		{
			EnemyAnim.SetBool("Alert",true);
			Fire();
		}
		if(FireCheck)
		{
			gameObject.transform.LookAt(Player.transform);
			EnemyAnim.SetBool("Fire",true);	
		}
		if(RunCheck)
		{
			gameObject.transform.LookAt(Player.transform);
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime*ForwardSpeed);	
		}
	
	
	}
	
	void Fire()
	{
		FireCheck=true;
		StartCoroutine(FireTimming());
	}
	
	
	IEnumerator FireTimming()
	{
		yield return new WaitForSeconds(timetofire);
		FireCheck=false;
		EnemyAnim.SetBool("Fire",false);
		RunCheck=true;
		StartCoroutine(RunningTime());
	}
	
	IEnumerator RunningTime()
	{
		
		yield return new WaitForSeconds(timetoRun);
		RunCheck=false;
		EnemyAnim.SetBool("Fire",true);
		Fire();
		
	}
}
