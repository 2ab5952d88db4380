/*
 * Death screen: on start it plays the source's own clip plus the Death clip, deactivates Enemies,
 * Controls and Player, and turns on its own audio listener. OnGUI offers restart and main-menu
 * buttons on a 1280×800 layout scaled to the screen, each loading its scene after a 1.2 s wait.
 */
using UnityEngine;
using System.Collections;

public class PlayerDied : MonoBehaviour {
	public GameObject Player;
	public GameObject Enemies;
	public GameObject Controls;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;
	public AudioClip buttonsound;
	public AudioClip Death;
	
	float native_width = 1280;
	float native_height = 800;
	
	// Use this for initialization
	void Start () {
		audio.Play();
		Enemies.SetActive(false);
		Controls.SetActive(false);
		Player.SetActive(false);
		audio.PlayOneShot(Death);
		gameObject.GetComponent<AudioListener>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
		
		GUI.Box (bg_pos,"",Background);
		
		// With else-if, a click on Restart skips drawing the main-menu button that frame, so at
		// most one coroutine starts per frame.
		if(GUI.Button (rtb_pos,"", Restart_btn)){
			audio.PlayOneShot(buttonsound);
			StartCoroutine(RestartLevel());			
		}
		else if(GUI.Button (mm_pos,"", MainMenu_btn)){
			audio.PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());			
		}
	}
	
	IEnumerator RestartLevel(){
		yield return new WaitForSeconds (1.2f);
		// Build index equals the level number for Level1–Level4.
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
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel("Menu");
	}
}
