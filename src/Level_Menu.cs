/*
 * Level-select screen drawn with IMGUI on a 1280 by 800 layout scaled to the screen. Levels 2 and
 * 3 get a 250-wide labelled button once the PlayerPrefs keys saved by the level-complete scripts
 * hold 2 and 3. Each level button plays a click sound and waits 1.2 seconds. It then shows the
 * loading panel, starts loading the scene asynchronously and hides this menu.
 */
using UnityEngine;
using System.Collections;

public class Level_Menu : MonoBehaviour {

	public GameObject menu;
	public GameObject Loadingmenu;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle lvl1_btn ;
	public Rect b1_pos ;
	public GUIStyle point1;
	public Rect p1_pos;
	public GUIStyle lvl2_btn ;
	public Rect b2_pos ;
	public GUIStyle point2;
	public Rect p2_pos;
	public GUIStyle lvl3_btn  ;
	public Rect b3_pos ;
	public GUIStyle point3;
	public Rect p3_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;

	string level2;
	string level3;

	public AudioClip buttonsound;
	float native_width =  1280f;
	float native_height = 800f;
	// Use this for initialization
	void Start () {
		
		menu.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		
		
		// Example: on a 1920 by 1200 screen, rx and ry are both 1.5, so a Rect 250 wide is drawn
		// 375 pixels wide.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx,ry , 1)); 

		GUI.Box (bg_pos, "" , Background);
		GUI.Box (p1_pos, "" , point1);
		GUI.Box (p2_pos, "" , point2);
		GUI.Box (p3_pos, "" , point3);

		// Until this key holds 2, b2_pos keeps its inspector width and level2 stays null, so the
		// button shows no text.
		if (PlayerPrefs.GetInt ("level2") == 2) {
						b2_pos.width=250;
			level2 = "LEVEL 2";
				}
		if (PlayerPrefs.GetInt ("level3") == 3) {
			b3_pos.width=250;
			level3 = "LEVEL 3";
		}
		// The else-if chain acts on at most one button per OnGUI pass.
		if (GUI.Button (b1_pos, "" , lvl1_btn)) {

			audio.PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel1());
		}
		
		else if (GUI.Button (b2_pos,level2, lvl2_btn)) {

			audio.PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel2());
		}
		
		else if (GUI.Button (b3_pos,level3, lvl3_btn)) {

			audio.PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel3());
		}
		
		else if (GUI.Button (mm_pos, "" , MainMenu_btn)) {
			// timeScale persists across scene loads, so it is reset to 1 here to keep a paused
			// value out of the main menu.
			Time.timeScale=1;
			audio.PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());
		}

	}


	
	
	IEnumerator LoadLevel1(){
		
		yield return new WaitForSeconds (1.2f);
		Loadingmenu.SetActive (true);
		Application.LoadLevelAsync("Level1");
		gameObject.SetActive (false);
	}
	
	IEnumerator LoadLevel2(){
		
		yield return new WaitForSeconds (1.2f);
		
		Loadingmenu.SetActive (true);
		Application.LoadLevelAsync("Level2");
		gameObject.SetActive (false);
	}
	
	IEnumerator LoadLevel3(){
		
		yield return new WaitForSeconds (1.2f);
		Loadingmenu.SetActive (true);
		Application.LoadLevelAsync("Level3");
		gameObject.SetActive (false);
	}

	IEnumerator MainMenu(){
		
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel("Menu");
		gameObject.GetComponent<AudioListener> ().enabled = false;
	}
}
