using UnityEngine;

public class Alerting_Enemies : MonoBehaviour {


private GameObject[] Enemies,TaggedEnemies;
	// Use this for initialization
	void Start () {
	TaggedEnemies = GameObject.FindGameObjectsWithTag("Enemy");
	// One slot for each tagged enemy.
	Enemies = new GameObject[TaggedEnemies.Length];

	for (int i = 0; i < Enemies.Length; i++) {Enemies[i] = TaggedEnemies[i];

	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
