/*
 * Throws a grenade: on spawn the assigned rigidbody gets a forward velocity of 25 units per
 * second. After 3 seconds it plays the blast sound and enables GernadeThrow, and from the next
 * frame its collider is no longer a trigger.
 */
using UnityEngine;
using System.Collections;

public class GernadeandMine : MonoBehaviour {
	public Rigidbody gernade;
	public AudioClip blast;
	// Use this for initialization
	void Start () {
		GernadeThrowing();
		StartCoroutine(WaitFor_T());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void GernadeThrowing()
	
	{      
		gernade.velocity = transform.forward * 25;
		StartCoroutine(WaitFor());
	}
	
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds(3);
		audio.PlayOneShot(blast);
		gameObject.GetComponent<GernadeThrow>().enabled=true;
	}
	
	IEnumerator WaitFor_T()
	{
		yield return new WaitForSeconds(0);
		collider.isTrigger=false;
	}
}
