using UnityEngine;

public class Alerting_Enemies : MonoBehaviour {


private GameObject[] Enemies,NoOfEnemies;
	// Use this for initialization
	void Start () {
	NoOfEnemies = GameObject.FindGameObjectsWithTag("Enemy");
	// One slot for each tagged enemy.
	Enemies = new GameObject[NoOfEnemies.Length];

	for (int i = 0; i < Enemies.Length; i++) {Enemies[i] = NoOfEnemies[i];

	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
