/*
 * Handles an enemy's death from shots. EnemyHit reads the last hit stored in vp_HitscanBullet: a
 * hit on the collider named "marine" kills at once, and a hit on "Enemy" adds Damage and kills
 * once the total reaches 3. A death plays a dying animation once and disables any AggressiveEnemy
 * or Defensive_coverEnemy after stopping its coroutines. It also adds a kill to Level1_complete on
 * ColliderArea4, removes both colliders and destroys the object 2 seconds later. DestroyEnemy runs
 * that path with no hit check.
 */
using UnityEngine;
using System.Collections;

public class EnemyLife : MonoBehaviour
{
	public GameObject LifeBar;
	/// <summary>
	/// This enemy's own agent, which DefensiveEnemy and StrategicEnemy steer.
	/// </summary>
	public UnityEngine.NavMeshAgent AIpath;
	public SphereCollider head;
	public GameObject Kills;
	
	int EnemyHealth = 0;
	// Use this for initialization
	void Start () {
		AIpath = GetComponent<UnityEngine.NavMeshAgent>();
		// Kills must resolve to an object with Level1_complete, since every death path increments
		// its counter.
		Kills = GameObject.Find("ColliderArea4");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void EnemyHit()
	{
		if(vp_HitscanBullet.hit.collider.name=="marine") // Head shot
		{
			LifeBar.SetActive(false);
			animation.Play("Daying_on_belt");
			animation.wrapMode = WrapMode.Once;
			
			if(gameObject.GetComponent<AggressiveEnemy>())
			{
				Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone);
				gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
				gameObject.GetComponent<AggressiveEnemy>().enabled=false;
				
			}
			if(gameObject.GetComponent<Defensive_coverEnemy>())
			{
				Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
				gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
				gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
			}
			Kills.GetComponent<Level1_complete>().kills++;
			
			// Find returns a single object with this name, which may be any enemy's bullet.
			Destroy(GameObject.Find("EnemyBullet(Clone)"));
			// With both colliders gone, later hitscan shots no longer strike this enemy, so the
			// kill is not counted again that way.
			Destroy(gameObject.collider);
			Destroy(head.collider);
			
			
			StartCoroutine(headshotdie());
			
		}
		else if(vp_HitscanBullet.hit.collider.name=="Enemy") // Body fire
		{
			EnemyHealth = EnemyHealth+vp_HitscanBullet.Damage;
			// Example with Damage 1: the first and second hits shrink the bar by 0.3 each, and the
			// third brings the total to 3 and kills. With Damage 2, the second hit kills.
			if(EnemyHealth<3)
			{
				LifeBar.transform.localScale-=new Vector3(0.3f,0,0);
			}
			
			if(EnemyHealth>=3)
			{
				LifeBar.SetActive(false);
				animation.Play("Daying_on_back");
				animation.wrapMode = WrapMode.Once;
				
				if(gameObject.GetComponent<AggressiveEnemy>())
				{
					Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone);
					gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
					gameObject.GetComponent<AggressiveEnemy>().enabled=false;
					
				}
				if(gameObject.GetComponent<Defensive_coverEnemy>())
				{
					Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
					gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
					gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
				}
				Kills.GetComponent<Level1_complete>().kills++;
				
				Destroy(GameObject.Find("EnemyBullet(Clone)"));
				Destroy(gameObject.collider);
				Destroy(head.collider);
			
			
				StartCoroutine(die());
			}	
			
		}
		
	}
	
	IEnumerator die()
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	
	IEnumerator headshotdie()
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	
	public void DestroyEnemy()
	{
		animation.Play("Daying_on_back");
		animation.wrapMode = WrapMode.Once;
		
		if(gameObject.GetComponent<AggressiveEnemy>())
			{
				Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone);
				gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
				gameObject.GetComponent<AggressiveEnemy>().enabled=false;
				
			}
			if(gameObject.GetComponent<Defensive_coverEnemy>())
			{
				Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
				gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
				gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
			}
			Kills.GetComponent<Level1_complete>().kills++;
			
			Destroy(GameObject.Find("EnemyBullet(Clone)"));
			Destroy(gameObject.collider);
			Destroy(head.collider);
			
			StartCoroutine(die());
	}
}
