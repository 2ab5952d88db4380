/*
 * Drives an enemy that faces the player, alternates between running toward them and standing to
 * fire, and spawns a bullet plus a muzzle flash while shootflag is set. Start turns off
 * Enemy_Main_AI and its eyes camera if that component is present, then Aggressive starts the
 * cycle. RunAttack and StandAttack hand over to each other through coroutines that wait runtime
 * and standTime seconds. Update pushes the latest bullet forward at 40 units per second, and moves
 * the enemy at 3 units per second while running.
 */
using UnityEngine;
using System.Collections;
public class AggressiveEnemy : MonoBehaviour {
	 public GameObject player,frontcollision,Gun;
	 public GameObject Bullet, BulletClone,Muzzle;
	 private GameObject Playerbody, BulletPostion;
	
	public Camera eyes;
	private NavMeshAgent Ai;
	
	public AudioClip FireSound;
	
	private bool conditioncheck = true, shootflag = true,  run, frontcollisondetect, bulletflag = true;
	private int runcheck, fire;
	
	
	public static bool hit = false;
	
	
	public float runtime, standTime;
	
	private RaycastHit front;
	
	// Use this for initialization
	void Start () {
	
	player = GameObject.Find("Player");
	
	if(gameObject.GetComponent<Enemy_Main_AI>()){
	gameObject.GetComponent<Enemy_Main_AI>().StopAllCoroutines();
	gameObject.GetComponent<Enemy_Main_AI>().enabled = false;
	eyes.enabled = false;}
	
	BulletPostion = Gun;
	Aggressive();
	
	Playerbody = GameObject.Find("body");
	
	}
	
	// Update is called once per frame
	void Update () {
	transform.LookAt(player.transform);
	BulletPostion.transform.LookAt(Playerbody.transform);
	
	if(shootflag)
	{
	
		// bulletflag gates firing. WaitForBullet re-arms it after 0.6 s and destroys that bullet,
		// so a new bullet only appears once the previous one is gone.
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
	}
	
	if(run)
	transform.Translate(Vector3.forward * Time.deltaTime * 3);
	
	}
	
	void Aggressive()
	{
	if(gameObject.GetComponent<Enemy_Main_AI>())
	gameObject.GetComponent<Enemy_Main_AI>().enabled = false;
	
	RunAttack();
	}
	
	void check()
	{
	
	if(frontcollisondetect)
		StandAttack();
		else RunAttack();
	}
	
	void RunAttack()
	{
	
	// Within 8 units the enemy skips running and stands to fire. For example, at distance 12 it
	// runs for runtime seconds and then calls StandAttack.
	if(Vector3.Distance(transform.position,player.transform.position) > 8)
	{
	
		run = true;
		animation.Play("Fire_Runing");
		runcheck++;
		StartCoroutine(RunAttackTime());
	}
	else
	{
	
	 StandAttack();
	}
	}
	
	
	IEnumerator RunAttackTime()
	{
	
	yield return new WaitForSeconds(runtime);
	conditioncheck = true;
	StandAttack();
	}
	
	
	void StandAttack()
	{
	
		run = false;
		animation["Fire_standing"].speed = 2.5f;
		animation.Play("Fire_standing");
		
		// The stand timer, and so the return to RunAttack, starts only while
		// Enemy_Front_Collision.front_flag is false; otherwise the enemy stays in the standing
		// fire animation.
		if(Enemy_Front_Collision.front_flag == false)
		StartCoroutine(StandAttackTime());
		
	}
	
	
	IEnumerator StandAttackTime()
	{
	
	yield return new WaitForSeconds(standTime);
	conditioncheck = true;
	RunAttack();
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
	
	yield return new WaitForSeconds(0.6f);
	bulletflag = true;
	Destroy(BulletClone.gameObject);
	
	}


}
