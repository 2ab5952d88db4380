/*
 * Trigger that copies the kill count from ColliderArea4 into the static kills field. When the
 * count is exactly 12, it saves the level3 unlock, shows NextMenu and loads an interstitial.
 */
using UnityEngine;

public class Level2_Complete : MonoBehaviour {

	public GameObject NextMenu;
	public static int kills=0;
	float native_width =  1280f;
	float native_height = 800f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		print (kills);
	}

	void OnTriggerEnter(){

		kills = GameObject.Find("ColliderArea4").GetComponent<Level1_complete>().kills;
		if (kills == 12) {
						PlayerPrefs.SetInt ("level3", 3);
						NextMenu.SetActive (true);
						AdmobAdds.Load_Interstitial();

				}
	}
}
