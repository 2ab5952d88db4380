/*
 * Spins the object from its starting local rotation by adding rotSpeed degrees per second (default
 * 90 about Y) to accumulated Euler angles.
 */
using UnityEngine;

[AddComponentMenu("ControlFreak-Demos-CS/SimpleRotatorCS")]
public class SimpleRotatorCS : MonoBehaviour
{
	public Vector3 rotSpeed = new Vector3(0, 90, 0);
	private Quaternion initialRot;
	private Vector3 curRot;

	void Start() {initialRot = transform.localRotation;}
	void Update()
	{
		curRot += rotSpeed * Time.deltaTime;
		transform.localRotation = Quaternion.Euler(curRot) * initialRot;
	}
}
