/*
 * Draws an exit confirmation box with Yes and No buttons, scaled from a 1280x800 layout, so at
 * 1920x1200 both factors are 1.5. Yes saves Menu as 2 and quits, and No shows the menu and hides
 * this dialog. Update keeps the menu hidden while this object is active.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	public GameObject menu;
	public GUIStyle exit;
	public Rect e_pos;
	public GUIStyle yes;
	public Rect y_pos;
	public GUIStyle No;
	public Rect n_pos;
	private float native_width = 1280;
    private float native_height = 800;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	menu.SetActive(false);
	}
	
	 void OnGUI(){
		float rx = Screen.width/native_width;
        float ry = Screen.height/native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity,new Vector3(rx, ry, 1));
		
		
		GUI.Box(e_pos,string.Empty,exit);
		
	if(GUI.Button(y_pos,string.Empty,yes))
		{
			PlayerPrefs.SetInt("Menu",2);
			Application.Quit();
		}
	else	
		if(GUI.Button(n_pos,string.Empty,No))
			{
				menu.SetActive(true);
				
				gameObject.SetActive(false);
			}
		
	}
}
