/*
 * Pickup that reacts when the object found as "Player" enters its trigger. It plays a sound, sets
 * the player's HealthValue to 250 and healthbar_pos to 50, then destroys itself after 0.4 seconds.
 */
using UnityEngine;

public class HealthBox : MonoBehaviour {

	public GameObject player;
	public AudioClip sound;
	// Use this for initialization
	void Start () {
		player= GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject == player) {
		gameObject.GetComponent<AudioListener> ().enabled = true;
		audio.PlayOneShot (sound);
				player.GetComponent<player_button_controls> ().HealthValue = 250;
				player.GetComponent<player_button_controls> ().healthbar_pos = 50;
		Destroy (gameObject,0.4f);
		}
		}
}
