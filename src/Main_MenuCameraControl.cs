/*
 * Main menu drawn with IMGUI on a 1280 by 800 layout scaled to the screen. Play opens the
 * level-select menu after a 1-second delay, and two buttons open store pages after the same delay.
 * A pair of sound buttons mutes or unmutes all audio through AudioListener.volume. Escape shows
 * the exit panel, hides this menu and loads an interstitial.
 */
using UnityEngine;
using System.Collections;

public class Main_MenuCameraControl : MonoBehaviour {
	
	public GameObject level_Menu;
	public GameObject Tutorial_Menu;
	public GameObject Sounds;
	public GameObject exit;
	int checkcamera = 1;
	bool s_check = true;
	int check;
	int check2;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Title;
	public Rect t_pos;
	public GUIStyle Play_btn;
	public Rect pb_pos;
	public GUIStyle RateUs_btn;
	public Rect rs_pos;
	public GUIStyle Sound_btn;
	public Rect sb_pos;
	public GUIStyle SoundOff_btn;
	public Rect sbo_pos;
	public GUIStyle MoreGames_btn;
	public Rect mgb_pos;
	int ab_check;
	public AudioClip buttonsound;
	float native_width =  1280f;
	float native_height = 800f;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
		


		
	}

	void OnGUI(){
		
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx,ry , 1)); 
		
		GUI.Box (bg_pos, "" , Background);
		GUI.Box (t_pos, "" , Title);


		if (GUI.Button (pb_pos, "" , Play_btn)) {
			
			audio.PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel());
		}
		
		else if (GUI.Button (rs_pos, "" , RateUs_btn)) {
			
			audio.PlayOneShot(buttonsound);
			StartCoroutine(RateUS());
		}
		
		else if (GUI.Button (sb_pos, "", Sound_btn)) {
			// The two sound buttons trade places by size: the clicked one shrinks to 0 by 0 and
			// the other grows to 250 by 100, so only one is usable at a time.
			AudioListener.volume =  0;
			sb_pos.width = 0;
			sb_pos.height = 0;
			sbo_pos.width = 250;
			sbo_pos.height =100;

		}
		else if (GUI.Button (sbo_pos, "", SoundOff_btn)) {
			AudioListener.volume =  1;
			sb_pos.width = 250;
			sb_pos.height = 100;
			sbo_pos.width = 0;
			sbo_pos.height = 0;
			
		}
		
		else if (GUI.Button (mgb_pos, "", MoreGames_btn)) {
			
			audio.PlayOneShot(buttonsound);
			StartCoroutine(MoreGames());

		}
		
		else if (Input.GetKeyDown (KeyCode.Escape)) {
			
			exit.SetActive (true);
			gameObject.SetActive(false);
			AdmobAdds.Load_Interstitial();

		}
	
	}

	IEnumerator LoadLevel(){
		
		yield return new WaitForSeconds (1f);
		level_Menu.SetActive (true);
	}
	

	
	IEnumerator RateUS(){
		
		yield return new WaitForSeconds (1f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + "com.commando.action");
	}

	IEnumerator MoreGames(){
		
		yield return new WaitForSeconds (1f);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=" + "Solbevia%20Apps&hl=en");
	}
}
