/*
 * Moves an enemy straight to its Cover object at 6 units per second, then fires at the player and
 * cycles through cover behaviour on timers. Fire plays the firing animation for FireTime seconds.
 * At a cover tagged Pillar the enemy then strafes for 2 s and fires again; at any other cover it
 * squats for 1 s, looks around for 3 s, stands up for 0.95 s and fires again. While shootflag is
 * set, Update spawns a bullet and a muzzle flash aimed at the object named body every 1.5 s.
 * Sitting and Standing resize the body and head colliders to match the pose.
 */
using UnityEngine;
using System.Collections;

public class Defensive_coverEnemy : MonoBehaviour {
public GameObject Cover,Player,Gun;
public GameObject Bullet, BulletClone,Muzzle;

private GameObject BulletPostion,Playerbody;
public AudioClip FireSound;
public BoxCollider body;
public SphereCollider head;
public float FireTime = 1;

private bool shootflag;

public bool Left,Right;
private bool firsttime = true, Firecheck =true, reached, bulletflag = true,MoveCheck=true;

private int fire;

private float Distance;


private RaycastHit front;

public static NavMeshAgent AIpath;

	
	// Use this for initialization
	void Start () {
	
	Player = GameObject.Find("Player");
	
	BulletPostion = Gun;
	
	Playerbody = GameObject.Find("body");
	
	}
	
	
	// Update is called once per frame
	void Update () {
	BulletPostion.transform.LookAt(Playerbody.transform);
		Distance = Vector3.Distance(Cover.transform.position,transform.position);
		
		// reached latches once the enemy is within 0.5 units of Cover; after that the enemy only
		// turns to face Player.
		if(!reached){
		
			if(Distance > .5f)
			{
			
			transform.Translate(Vector3.forward * Time.deltaTime * 6);
			animation.Play("Run");
			
			transform.LookAt(Cover.transform);
			}else
			{
			transform.LookAt(Player.transform);
			reached = true;
			
				// Firecheck makes this first Fire happen only once; later Fire calls come from the
				// coroutine chain.
				if(Firecheck)
				{
					Fire();
					shootflag = true;
				}
				
			}
		}else 
		{
		transform.LookAt(Player.transform);
		}
		if(shootflag)
		{
		
			if(bulletflag)
		{
		audio.PlayOneShot(FireSound);
	
		BulletClone = Instantiate(Bullet,BulletPostion.transform.position,BulletPostion.transform.rotation) as GameObject;
		Instantiate(Muzzle,BulletPostion.transform.position,BulletPostion.transform.rotation);
		
		bulletflag = false;
		
		StartCoroutine(WaitForBullet());
		
		}
		if(BulletClone)
		BulletClone.transform.Translate(Vector3.forward * Time.deltaTime * 40);
		else 
		Destroy(BulletClone.gameObject);
		
		}
		
		// Move sets Left and Right, and Fire clears them, so sideways movement at 1 unit per
		// second lasts for the 2 s of MovingTime.
		if(Left)
		{
		
		transform.Translate(Vector3.right * Time.deltaTime * 1);
		}
		if(Right)
		{
		
		transform.Translate(Vector3.left * Time.deltaTime * 1);
		}
	}
	
	void Fire()
	{
		Left = false;
		Right = false;
		
	Shoot();
	
	animation.wrapMode = WrapMode.Loop;
	animation["Fire_standing"].speed = 1;
	animation.Play("Fire_standing");
	Firecheck = false;
	
	
	
	
	
	StartCoroutine(StandWait());
	}
	
	IEnumerator StandWait()
	{
	
	
	yield return new WaitForSeconds(FireTime);
	
		if(Cover.tag =="Pillar")
		{
			
				Move();
				 Destroy(BulletClone.gameObject);
		}else {
			Sitting();
			 Destroy(BulletClone.gameObject);
			}
			shootflag = false;
	
	}
	
	void Sitting()
	{
	animation.wrapMode = WrapMode.Once;
	animation.Play("From_standing_to_squat");
	StartCoroutine(SittingWait());
	
	
	body.size= new Vector3(.79f,.94f,.7f);
	body.center = new Vector3(0,.58f,.15f);
	head.center = new Vector3(-.03f,-.14f,.20f);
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
	
	void Move()
	{	
	
		// MoveCheck flips the strafe direction on each Move. A cover named Left starts to one side
		// and a cover named Right starts to the other. Any other name produces no strafe, but the
		// enemy still waits 2 s before firing.
		if(Cover.name == "Left")
		{
			if(MoveCheck)
			{
			Left = true;
			animation.Play("Moving_left");
			MoveCheck=false;
			}else
			{
			Right = true;
			animation.Play("Moving_right");
			MoveCheck=true;
			}
		
		}
		if(Cover.name == "Right")
		{
			if(MoveCheck)
			{
			Right = true;
			animation.Play("Moving_right");
			MoveCheck=false;
			}else
			{
			Left = true;
			animation.Play("Moving_left");
			MoveCheck=true;
			}
		
		}
		
	StartCoroutine(MovingTime());	
	}
	
	IEnumerator MovingTime()
	
	{	
		yield return new WaitForSeconds(2);
		
		Fire();
		shootflag = true;
		

	}
	
	void Standing()
	{
	animation.wrapMode = WrapMode.Once;
	animation.Play("From_squat_to_standing");
	StartCoroutine(StandingWait());
	
	body.size= new Vector3(.79f,1.46f,.7f);
	body.center = new Vector3(0,.88f,.15f);

	head.center = new Vector3(.03f,-.14f,.76f);
	}
	
	
	IEnumerator StandingWait()
	{
	yield return new WaitForSeconds(.95f);
	
	Fire();
	shootflag = true;
	}
	
	void Shoot()
	{
	
		StartCoroutine(ShootAttackTime());
		shootflag = false;
		
	
	}
	
	IEnumerator ShootAttackTime()
	{
	
	yield return new WaitForSeconds(1);
	
		if(fire == 5)
		fire = 0;
		else fire++;
		
		shootflag = true;
		
	}
	
	
	IEnumerator WaitForBullet()
	{
	
	yield return new WaitForSeconds(1.5f);
	bulletflag = true;
	Destroy(BulletClone.gameObject);
	
	}
}
