using UnityEngine;

public class level3_Colliders : MonoBehaviour {
	
	public GameObject Enemies;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(){
		Enemies.SetActive(true);
		}
}
