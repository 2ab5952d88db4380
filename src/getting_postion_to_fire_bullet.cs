using UnityEngine;

public class getting_postion_to_fire_bullet : MonoBehaviour {
	
	public GameObject GunPostion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
