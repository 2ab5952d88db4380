using UnityEngine;

public class Glow : MonoBehaviour {
	public Light glow;
	// Use this for initialization
	bool maxlight;
	void Start () {
		// maxlight is only set here, so the colour is applied every frame.
		maxlight=true;
	}
	
	// Update is called once per frame
	void Update () {
		glow = gameObject.GetComponent<Light>();
		if(maxlight==true)
		{
			glow.color=Color.red;
		}
	}
}
