using UnityEngine;
using System.Collections;

/// <summary>
/// Loading screen that draws a background and a bullet image sliding right, on a 1280 by 800 layout
/// scaled to the screen. Each OnGUI call moves b_pos.x by speed and starts BulletSpeed, which adds
/// 0.01 to speed 0.02 seconds later. As a result, the bullet speeds up for as long as the screen is
/// drawn.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Bullet;
	public Rect b_pos;
	float native_width =  1280f;
	float native_height = 800f;
	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		
		
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx,ry , 1)); 
		
		b_pos.x = b_pos.x + speed;
		GUI.Box (bg_pos, "" , Background);
		GUI.Box (b_pos, "" , Bullet);

		StartCoroutine (BulletSpeed ());

	}

	IEnumerator BulletSpeed(){
		
		yield return new WaitForSeconds(0.02f);
		speed= speed + 0.01f;
		
	}
}
