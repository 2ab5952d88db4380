using UnityEngine;

/// <summary>
/// Empty component: attaching it changes no behaviour.
/// </summary>
public class testger : MonoBehaviour {

		// Use this for initialization
		void Start () 
		{
	
			
		}
	
	// Update is called once per frame
	void Update () 
		{
	
		}
}
