/*
 * Drives a tank through three waypoints, then fights the player until four hits wreck it. Update
 * moves it through DestinationNo 1, 2 and 3, and at 4 it stops and raises Alert. It aims the gun
 * and cannon at the player every frame, and while alerted it fires bullets under 25 units and
 * missiles beyond that. After each shot a coroutine re-arms the weapon and destroys the clones.
 * DestroyTank counts hits, and GunManDown pauses bullets for 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class ActiveTank : MonoBehaviour {

	
	public GameObject player;
	public GameObject LifeBar;
	public GameObject Target;
	public GameObject destiny1;
	public GameObject destiny2;
	public GameObject Finaldestiny;
	public GameObject InsideEnemy;
	public GameObject Turret;
	public GameObject smoke;
	public GameObject Fire;
	public GameObject KillerCollider;
	public GameObject GameComplete;
	
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	public GameObject MuzzleClone;
	public GameObject Gun;
	GameObject BulletPostion;
	
	public GameObject Missile;
	public GameObject MissileClone;
	public GameObject M_Muzzle;
	public GameObject M_MuzzleClone;
	public GameObject Cannon;
	
	public GameObject GunMan;
	
	public float Speed ;
	public int DestinationNo = 1;
	public bool Alert; 
	
	private GameObject MissilePostion;
	
	/// <summary>
	/// Hits left. Each DestroyTank call takes one and trims 0.1 from the life bar's x scale, so the
	/// bar is hidden after the fourth call.
	/// </summary>
	private int TankLife=4;
	
	private bool FirstTime ;
	private bool shootflag=true;
	public bool Bflag;
	public bool Mflag;
	private bool bulletflag=true;
	private bool Missileflag=true;
	/// <summary>
	/// Bcheck and Ccheck are latches, so Bflag and Mflag change only when the player crosses the
	/// 25-unit range, not every frame. A Bflag cleared by GunManDown therefore stays cleared while
	/// the player stays close.
	/// </summary>
	private bool Bcheck=true;
	private bool Ccheck=true;
	public AudioClip FireSound;
		
	void Start () {
		
		KillerCollider=GameObject.Find("ColliderArea4");
		player=GameObject.Find("body");
		Target=GameObject.Find("TankBody");
	
		BulletPostion=Gun;
		MissilePostion=Cannon;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		BulletPostion.transform.LookAt(player.transform);
		MissilePostion.transform.LookAt(player.transform);
		
		
	// Arrival means within 1 unit. At 1.2 units away the tank still advances Speed*deltaTime, and
	// at 0.9 it switches to the next waypoint. At 4 it no longer moves.
	if(DestinationNo==1)
	{
		gameObject.transform.LookAt(destiny1.transform);
		if(Vector3.Distance(gameObject.transform.position,destiny1.transform.position)>1)
	    {
		   gameObject.transform.Translate(Vector3.forward * Time.deltaTime*Speed);
     	}			
		else
		{
			DestinationNo=2;
		}
	}
	else if(DestinationNo==2)
	{
		gameObject.transform.LookAt(destiny2.transform);
			if(Vector3.Distance(gameObject.transform.position,destiny2.transform.position)>1)
	    		{
		    		gameObject.transform.Translate(Vector3.forward * Time.deltaTime*Speed);
     			}			
		else
		{
			DestinationNo=3;
		}
	}
	else if(DestinationNo==3)
	{
		gameObject.transform.LookAt(Finaldestiny.transform);
		if(Vector3.Distance(gameObject.transform.position,Finaldestiny.transform.position)>1)
	    {
		   gameObject.transform.Translate(Vector3.forward * Time.deltaTime*Speed);
     	}
		else
		{
			smoke.SetActive(false);
			DestinationNo=4;
		}
	}
			if(Alert)
			{
				Turret.transform.LookAt(Target.transform);
				shootflag=true;
				smoke.SetActive(false);
				if(TankLife>0)
				{
			
					// Example: a player 20 units away sets Bflag and clears Bcheck, so later close
					// frames change nothing. Moving out to 30 units sets Mflag once through
					// Ccheck.
					if(Vector3.Distance(gameObject.transform.position,player.transform.position)<25)
					{
						if(Bcheck)
						{
							Bflag=true;
							Mflag=false;
							Bcheck=false;
							Ccheck=true;
						}
					}
					else if(Ccheck)
					{
							Bflag=false;
							Mflag=true;
							Bcheck=true;
							Ccheck=false;
					}
				}
			}
		
		if(Bflag)
		{
			if(bulletflag)
			{
				audio.PlayOneShot(FireSound);
				// Clones take the gun's rotation, which Update has just pointed at the player, so
				// they fly toward where the player was.
				BulletClone=Instantiate(Bullet,BulletPostion.transform.position,BulletPostion.transform.rotation) as GameObject;
				MuzzleClone=Instantiate(Muzzle,BulletPostion.transform.position,BulletPostion.transform.rotation) as GameObject;
				bulletflag=false;
				StartCoroutine(WaitForBullet());
			}
			if(BulletClone)
			{
				// Bullets are moved here at 60 units per second, and only the clone spawned last
				// is moved.
				BulletClone.transform.Translate(Vector3.forward * Time.deltaTime*60);
			}
			else
			{
				Destroy(BulletClone.gameObject);
				Destroy(MuzzleClone.gameObject);
			}
		}
		
		if(Mflag)
		{
			if(Missileflag)
			{
				audio.PlayOneShot(FireSound);
				MissileClone=Instantiate(Missile,MissilePostion.transform.position,MissilePostion.transform.rotation) as GameObject;
				M_MuzzleClone=Instantiate(M_Muzzle,MissilePostion.transform.position,MissilePostion.transform.rotation) as GameObject;
				Missileflag=false;
				StartCoroutine(WaitForMissile());
			}
			if(MissileClone)
			{
				MissileClone.transform.Translate(Vector3.forward * Time.deltaTime*30);
			}
			else
			{
				Destroy(M_MuzzleClone.gameObject);
			}
		}
			
			// Alert is raised after this frame's weapon choice, so alerted combat starts on the
			// next frame.
			if(DestinationNo==4)
			{
				Alert=true;
			}
	}
	IEnumerator WaitForBullet()
	{
		yield return new WaitForSeconds(0.6f);
		bulletflag=true;
		// Destroys whichever clones the fields hold now, so a bullet lives about 1 second (0.6 +
		// 0.4).
		Destroy(BulletClone.gameObject,0.4f);
		Destroy(MuzzleClone.gameObject);
			
	}
	/// <summary>
	/// A missile fires every 2 seconds and is removed at re-arm, so it travels about 60 units at 30
	/// per second.
	/// </summary>
	IEnumerator WaitForMissile()
	{
		yield return new WaitForSeconds(2);
		Missileflag=true;
		Destroy(M_MuzzleClone.gameObject);
		Destroy(MissileClone.gameObject);
		
	}
	public void DestroyTank()
	{
		if(TankLife<=0)
			return;
		TankLife--;
		LifeBar.transform.localScale-=new Vector3(0.1f,0,0);
		// On the fourth hit both flags are cleared, and Update's TankLife>0 test keeps them from
		// being set again.
		if(TankLife<=0)
		{
			LifeBar.SetActive(false);
			gameObject.AddComponent<Rigidbody>();	
			gameObject.rigidbody.mass=1000;
			gameObject.rigidbody.angularDrag=5;
			Fire.SetActive(true);
			Mflag=false;
			Bflag=false;
			StartCoroutine(LevelComplete());
		}
	}
	IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds(4);
		GameComplete.SetActive(true);
		AdmobAdds.Load_Interstitial();
	}
	
	public void GunManDown()
	{
		GunMan.SetActive(false);
		Bflag=false;
		StartCoroutine(GunManBack());
	}
	
	IEnumerator GunManBack()
	{
		// Bullets resume only if the tank survived the 3 seconds and is not firing missiles.
		yield return new WaitForSeconds(3);
		GunMan.SetActive(true);	
		if(TankLife>0 && !Mflag)
			Bflag=true;
	}
}
