using UnityEngine;

public class StartAdds : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AdmobAdds.Load_Banner ();
		AdmobAdds.Load_Interstitial();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
