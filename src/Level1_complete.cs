using UnityEngine;

public class Level1_complete : MonoBehaviour {

	public int kills;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
