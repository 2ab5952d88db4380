using UnityEngine;

public class Gernade_Throwing : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
	
      
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Passes the throw on to the player's player_button_controls.Gernade.
	/// </summary>
	public void Call_gernade()
	{
	player.GetComponent<player_button_controls>().Gernade();
		}
}
