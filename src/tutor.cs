/*
 * Shows the tutorial image in OnGUI, scaled from a 1280x800 layout. While this object is active,
 * Update hides the menu every frame. The Main Menu button plays a sound, waits one second, shows
 * the menu and deactivates this object, which stops Update from hiding the menu again.
 */
using UnityEngine;
using System.Collections;

public class tutor : MonoBehaviour {

	public GameObject menu;
	
	public GUIStyle tutorial;
	public Rect t_pos;
	
	public GUIStyle Back_btn;
	public Rect bb_pos;
	
	public float speed;
	
	public AudioClip buttonsound;
	
	private float native_width = 1280f;
    private float native_height = 800f;
	
	void Start () {
	
	}
	
	void Update () {
		menu.SetActive(false);
	}
	
	
	void OnGUI()
	{
		float scaleX =Screen.width / native_width;
     	float scaleY = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS( new Vector3(0,0,0), Quaternion.identity, new Vector3(scaleX, scaleY, 1));
		
		GUI.Box(t_pos,"",tutorial);
		
		if(GUI.Button(bb_pos,"Main Menu",Back_btn))
		{
			// The delay gives the button sound time to play before this object is switched off.
			audio.PlayOneShot(buttonsound);
			StartCoroutine(Back());
			
		}
	}
	
	IEnumerator Back()
	{
		yield return new WaitForSeconds(1f);
		
		menu.SetActive(true);
		this.gameObject.SetActive(false);
	}
}
