using UnityEngine;


public class TestDestroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
		void Damage(float damage ){
		
		if (damage > 8){
			Destroy(gameObject);
		}
		print(damage);
	}
}
