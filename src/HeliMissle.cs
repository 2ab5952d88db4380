/*
 * Missile that explodes on any collision. If the collider is named "Player", it takes 75 off
 * HealthValue and calls health(). It then plays a sound and removes its own collider before
 * destroying itself one second later.
 */
using UnityEngine;

public class HeliMissle : MonoBehaviour {

	public bool missile;
	public AudioClip sound;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col){
		
		explosion.SetActive (true);
		if (col.collider.name == "Player") {
			missile = true;
			col.gameObject.GetComponent <player_button_controls> ().HealthValue -= 75;
			col.gameObject.GetComponent <player_button_controls> ().health ();
		}

		audio.PlayOneShot (sound);
		Destroy (gameObject.collider);
		missile = false;
		Destroy(gameObject,1);
		
	}
}
