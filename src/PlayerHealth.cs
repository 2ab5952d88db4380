using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
// Use this for initialization
	void Start () {
	}

// Update is called once per frame
	void Update () {
	}
	
	void Playerhit(){		
			if(BulletCollision.BulletCollidedWith.collider.name == "Player"){
				print ("hit");
			}		
	}
}
