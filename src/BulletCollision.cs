using UnityEngine;

public class BulletCollision : MonoBehaviour {
	public static Collision BulletCollidedWith;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		BulletCollidedWith = col;
		col.gameObject.SendMessage("Playerhit", SendMessageOptions.DontRequireReceiver);
		
		// Only a collider named exactly Player takes damage; any collision destroys the bullet.
		if(col.collider.name == "Player"){
		col.gameObject.GetComponent<player_button_controls>().health();
		
		}
		
		Destroy(this.gameObject);
		
	}
}
