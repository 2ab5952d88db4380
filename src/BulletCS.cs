/*
 * Keeps a bullet alive for at most maxLifetime seconds of physics time, counted from Init, and
 * destroys it on its first trigger contact.
 */
using UnityEngine;

[AddComponentMenu("ControlFreak-Demos-CS/BulletCS")]
public class BulletCS : MonoBehaviour
{
	public float maxLifetime = 5.0f;
	private GunCS gun;
	private float lifetime = 0.0f;

	public void Init(GunCS gun)
	{
		this.gun = gun;
		this.lifetime = 0.0f;
	}

	void FixedUpdate()
	{
		this.lifetime += Time.deltaTime;
		if (this.lifetime > this.maxLifetime)
			Destroy(this.gameObject);
	}


	void OnTriggerEnter(Collider objectHit)
	{
		Destroy(this.gameObject);
	}
}
