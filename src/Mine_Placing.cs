using UnityEngine;

public class Mine_Placing : MonoBehaviour {

	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Call_Mine(){

		player.GetComponent<player_button_controls>().Mine();
	}
}
