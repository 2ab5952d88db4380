using UnityEngine;

public class Alerting_Enemies : MonoBehaviour {


private GameObject[] Enemies,NoOfEnemies;
	// Use this for initialization
	void Start () {
	NoOfEnemies = GameObject.FindGameObjectsWithTag("Enemy");
	// One slot fewer than the tagged enemies; with none tagged, the size is negative and this
	// throws.
	Enemies = new GameObject[(NoOfEnemies.Length - 1)];

	for (int i = 0; i < Enemies.Length; i++) {Enemies[i] = GameObject.FindGameObjectWithTag("Enemy");

	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
