/*
 * Pause overlay: while active, Update keeps its audio listener on every frame and disables the
 * player's button controls, crosshair, HUD and Player_Controls. Its three buttons reset
 * Time.timeScale to 1, play a click and start a coroutine that resumes, reloads the current level
 * or loads the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour {
	public GameObject Player;
	public GameObject Player_Controls;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Resume_btn;
	public Rect rmb_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;
	public AudioClip buttonsound;
	
	float native_width = 1280;
	float native_height = 800;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<AudioListener>().enabled = true;
		Player.GetComponent<player_button_controls>().enabled = false;
		Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
		Player.GetComponent<vp_SimpleHUD>().enabled = false;
		Player_Controls.SetActive(false);
	}
	
	void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
		
		GUI.Box (bg_pos,"",Background); 
		
		if(GUI.Button (rmb_pos,"", Resume_btn)){
			// WaitForSeconds counts scaled time, so with a time scale of 0 the coroutine's delay
			// would never end; setting it to 1 first lets the wait finish.
			Time.timeScale = 1;
			audio.PlayOneShot(buttonsound);
			StartCoroutine(ResumeGame());
		}
		else if(GUI.Button (rtb_pos,"", Restart_btn)){
			Time.timeScale = 1;
			audio.PlayOneShot(buttonsound);
			StartCoroutine(RestartGame());			
		}
		else if(GUI.Button (mm_pos,"", MainMenu_btn)){
			Time.timeScale = 1;
			audio.PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());			
		}
	}
	
	IEnumerator ResumeGame(){
		yield return new WaitForSeconds (0.1f);
		Player_Controls.SetActive(true);
		// Deactivating this object first stops Update, which would otherwise switch the player's
		// components off again next frame; the lines below still run in this frame because no
		// yield follows.
		gameObject.SetActive(false);
		Player.GetComponent<player_button_controls>().enabled = true;
		Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
		Player.GetComponent<vp_SimpleHUD>().enabled = true;
		gameObject.GetComponent<AudioListener>().enabled = false;
	}
	
	IEnumerator RestartGame(){
		yield return new WaitForSeconds (1.2f);
		// Level1–Level4 reload by the matching build index 1–4; any other scene name reloads
		// nothing.
		if(Application.loadedLevelName == "Level1"){
			Application.LoadLevel (1);
		}else if(Application.loadedLevelName == "Level2"){
			Application.LoadLevel (2);
		}else if(Application.loadedLevelName == "Level3"){
			Application.LoadLevel (3);
		}else if(Application.loadedLevelName == "Level4"){
			Application.LoadLevel (4);
		}
		gameObject.GetComponent<AudioListener>().enabled = false;
	}
	
	IEnumerator MainMenu(){
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel("Menu");
		gameObject.GetComponent<AudioListener>().enabled = false;
	}
}
