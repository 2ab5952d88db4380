/*
 * Shows the mission-complete screen: on start it plays the success clip, and every frame it keeps
 * its own audio listener on and the Controls object hidden. OnGUI draws a background and three
 * buttons on a 1280×800 layout scaled to the screen. Each button plays a click and starts a
 * coroutine that, after one second, loads the next level, reloads the current one or loads the
 * Menu scene.
 */
using UnityEngine;
using System.Collections;

public class MissionComplete : MonoBehaviour {
	public GameObject Player;
	public GameObject Controls;
	public GameObject LoadingMenu;

	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Next_btn;
	public Rect ntb_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;

	public AudioClip buttonsound;
	public AudioClip Success;

	float native_width = 1280;
	float native_height = 800;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Player");
		audio.PlayOneShot(Success);
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<AudioListener>().enabled = true;
		Controls.SetActive(false);
	}
	
	void OnGUI(){
		// Scale factors from the 1280×800 layout to the real screen; on 1920×1200 both are 1.5, so
		// a Rect at (100,100,200,50) draws at (150,150,300,75).
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
		
		GUI.Box (bg_pos,"",Background);
		
		if(GUI.Button (ntb_pos,"", Next_btn)){
			audio.PlayOneShot(buttonsound);
			StartCoroutine(Next_Level());
		}
		else if(GUI.Button (rtb_pos,"", Restart_btn)){
			audio.PlayOneShot(buttonsound);
			StartCoroutine(Restart_Level());			
		}
		else if(GUI.Button (mm_pos,"", MainMenu_btn)){
			audio.PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());			
		}
	}
	
	IEnumerator Next_Level(){
		LoadingMenu.SetActive(true);
		yield return new WaitForSeconds (1f);
		// Scene names map to build indices by number, so the next level is the current number plus
		// one; a scene other than Level1–Level3 loads nothing, yet this screen is still hidden
		// below.
		if(Application.loadedLevelName == "Level1"){
			Application.LoadLevelAsync (2);
		}else if(Application.loadedLevelName == "Level2"){
			Application.LoadLevelAsync (3);
		}else if(Application.loadedLevelName == "Level3"){
			Application.LoadLevelAsync (4);
		}
		gameObject.SetActive(false);
	}
	
	IEnumerator Restart_Level(){
		yield return new WaitForSeconds (1f);
		if(Application.loadedLevelName == "Level1"){
			Application.LoadLevel (1);
		}else if(Application.loadedLevelName == "Level2"){
			Application.LoadLevel (2);
		}else if(Application.loadedLevelName == "Level3"){
			Application.LoadLevel (3);
		}else if(Application.loadedLevelName == "Level4"){
			Application.LoadLevel (4);
		}
	}
	
	IEnumerator MainMenu(){
		yield return new WaitForSeconds (1f);
		Application.LoadLevel("Menu");
	}
}
