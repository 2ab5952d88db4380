using UnityEngine;

public class StartTank : MonoBehaviour {

	GameObject killer;
	public GameObject Tank;
	public GameObject GateCollider;
	// Use this for initialization
	void Start () {
	
		killer = GameObject.Find ("ColliderArea4");
	}
	
	// Update is called once per frame
	void Update () {
		if (killer.GetComponent<Level1_complete> ().kills == 10) {

			Tank.SetActive(true);
			GateCollider.SetActive(true);

				}
	}
}
