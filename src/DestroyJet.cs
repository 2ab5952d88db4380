using UnityEngine;
using System.Collections;

public class DestroyJet : MonoBehaviour {

	public GameObject Fire;
	public GameObject GameComplete;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void GameOverJet()
	{
		Fire.SetActive(true);
		// Progress is saved at once, before the 3 second delay, so it is kept even if the scene
		// changes first.
		PlayerPrefs.SetInt("level3",3);
		StartCoroutine(LevelComplete());
	}
	
	IEnumerator LevelComplete()
	{
		yield return new WaitForSeconds(3);
		GameComplete.SetActive(true);
		AdmobAdds.Load_Interstitial();
	}
}
