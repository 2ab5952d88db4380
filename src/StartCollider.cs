using UnityEngine;

public class StartCollider : MonoBehaviour {
	
	public GameObject stopper;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(){
		stopper.SetActive(true);
		}
}
