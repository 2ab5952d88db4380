/*
 * Swaps helicopter objects as the level progresses. The first trigger entry hides Heli1, shows
 * Heli2 and HeliCollider, and silences Heli2's audio 20 seconds later. Once the kill count on
 * ColliderArea4's Level1_complete reaches 21, Heli2 is hidden and Heli3 is shown.
 */
using UnityEngine;
using System.Collections;

public class ActiveHeli : MonoBehaviour {

	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;
	public GameObject killer;
	public GameObject HeliCollider;
	
	private bool FirstTime;
	private bool Check;
	
	void Start () {
	
		killer = GameObject.Find("ColliderArea4");	
		FirstTime = true;
		Check = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if(Check && killer.GetComponent<Level1_complete>().kills == 21)
			{
				Heli2.SetActive(false);
				Heli3.SetActive(true);
				Check = false;
			}
	}
	
	void OnTriggerEnter(){

		// FirstTime makes the swap and the audio timer happen only on the first entry.
		if(FirstTime)
		{
			Heli2.SetActive(true);
			Heli1.SetActive(false);
			HeliCollider.SetActive(true);
			FirstTime = false;
			StartCoroutine(HeliGone());
		}
			
	}
	
	IEnumerator HeliGone()
	{
		yield return new WaitForSeconds(20);
		Heli2.audio.enabled = false;
	}

}
