/*
 * Drives a humvee along a scripted route: first to destiny1, then to destiny2, where it waits
 * until the kill counter on ColliderArea4 reaches 13. That sets Alert, which enables its colliders
 * and sends it to Finaldestiny. There the turret tracks the player and shootflag starts firing
 * every 0.6 seconds. GunManDown pauses firing for 3 seconds. The second DestroyHumvee call saves
 * the level2 unlock and shows the completion panel after 3 seconds.
 */
using UnityEngine;
using System.Collections;


public class Humvee : MonoBehaviour {

	public GameObject player;
	public GameObject LifeBar;
	public GameObject destiny1;
	public GameObject destiny2;
	public GameObject Finaldestiny;
	public GameObject InsideEnemy;
	public GameObject Turret;
	public GameObject smoke;
	public GameObject Fire;
	public GameObject KillerCollider;
	public GameObject GunMan;
	public GameObject GameComplete;
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	public GameObject MuzzleClone;
	public GameObject Gun;
	GameObject BulletPostion;
	public BoxCollider Hbody;
	public BoxCollider MachineGun;
	public float Speed;
	bool shootflag;
	public bool Alert;
	public int DestinationNo = 1;
	int HumveeLife = 2;
	bool FirstTime= true;
	bool bulletflag=true;

	public AudioClip FireSound;

	// Use this for initialization
	void Start () {

		KillerCollider = GameObject.Find("ColliderArea4");
		player = GameObject.Find ("body");
		BulletPostion = Gun;
		// Both colliders stay off until Update sees Alert and enables them.
		Hbody.enabled = false;
		MachineGun.enabled = false;
	}
	// Update is called once per frame
	void Update () {
		BulletPostion.transform.LookAt (player.transform);
		// DestinationNo 3 matches neither branch, so after reaching destiny2 the humvee stands
		// still until Alert.
		if(DestinationNo ==1){
			gameObject.transform.LookAt(destiny1.transform);
			if(Vector3.Distance(gameObject.transform.position,destiny1.transform.position)>1){
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
			}
			else{

				DestinationNo=2;
			
			}
		}
		else if (DestinationNo ==2){

			gameObject.transform.LookAt(destiny2.transform);
			if(	Vector3.Distance(gameObject.transform.position,destiny2.transform.position)>1){
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
			}
			else{
				
				smoke.SetActive(false);
				DestinationNo=3;
				
			}
		}

		if (Alert) {
			Hbody.enabled = true;
			MachineGun.enabled = true;
			
			gameObject.transform.LookAt(Finaldestiny.transform);
			
			if (Vector3.Distance (gameObject.transform.position, Finaldestiny.transform.position) > 1) {
				
				
				smoke.SetActive (true);
				gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
				
				
			} else {
				
				Turret.transform.LookAt (player.transform);
				// FirstTime makes the arrival step run once; after GunManDown, it is GunManBack,
				// not this branch, that turns shooting back on.
				if(FirstTime){
					shootflag = true;
					
					smoke.SetActive(false);
					FirstTime=false;
				}
			}
		}

		if (shootflag) {
						// bulletflag is the fire cooldown. It is cleared on each shot and set
						// again by WaitForBullet 0.6 seconds later, which also destroys that
						// bullet 0.4 seconds afterward and removes the muzzle flash at once.
						if (bulletflag){
							audio.PlayOneShot (FireSound);
						BulletClone = Instantiate (Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				
				
				MuzzleClone = Instantiate (Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation) as GameObject;
				bulletflag=false;
				StartCoroutine(WaitForBullet());
						}
						
						
						if (BulletClone) {
		
			
								BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 60);
						} else {
								Destroy (BulletClone.gameObject);
				Destroy(MuzzleClone.gameObject);
						}

				
		}

		// The count must equal exactly 13, but once Alert is set nothing here clears it.
		if (KillerCollider.GetComponent<Level1_complete> ().kills == 13) {

			Alert = true;
			
		}
				}
	
	IEnumerator WaitForBullet(){

		yield return new WaitForSeconds (0.6f);
		bulletflag=true;
		Destroy(BulletClone.gameObject,0.4f);
		Destroy(MuzzleClone.gameObject);
	}

	public void DestroyHumvee() {
		
		if (HumveeLife <= 0)
			return;
		HumveeLife--;
		// Each hit takes 10 off the bar's x scale; HumveeLife starts at 2, so the second call
		// destroys the humvee.
		LifeBar.transform.localScale -= new Vector3 (10, 0, 0);
		if (HumveeLife <= 0) {

			LifeBar.SetActive(false);
			gameObject.AddComponent<Rigidbody>();
			Fire.SetActive(true);
			shootflag  = false;
			// Level_Menu reads this key and shows the Level 2 button only when it holds 2.
			PlayerPrefs.SetInt("level2", 2);
			StartCoroutine(LevelComplete());

		}
	}
	
	IEnumerator LevelComplete(){
		
		yield return new WaitForSeconds(3);
		GameComplete.SetActive (true);
		AdmobAdds.Load_Interstitial();
		
	}
	
	public void GunManDown(){
		
		GunMan.SetActive(false);
		shootflag = false;
		StartCoroutine (GunManBack ());
		
	}
	
	IEnumerator GunManBack(){
		
		yield return new WaitForSeconds(3);
		
		GunMan.SetActive(true);
		// The HumveeLife check keeps a returning gunman from restarting fire once the humvee is
		// destroyed.
		if(HumveeLife>0){
			shootflag = true;
			
		}
		
	}

}
