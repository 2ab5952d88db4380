using UnityEngine;

public class heli_back_rotar : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.animation.Play("Heli_back_rotor");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
