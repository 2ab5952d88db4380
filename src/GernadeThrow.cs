using UnityEngine;

/// <summary>
/// The blast, enabled when the grenade goes off: every enemy within radius that still has its
/// collider (one already dying has lost it) is killed and the grenade is removed.
/// </summary>
public class GernadeThrow : MonoBehaviour {

	public float radius = 5;
	
	// Use this for initialization
	void Start () {
		foreach(GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if(Enemy.collider != null && Vector3.Distance(Enemy.transform.position,transform.position) <= radius)
				Enemy.GetComponent<EnemyLife>().DestroyEnemy();
		}
		Destroy(gameObject);
	}
}
