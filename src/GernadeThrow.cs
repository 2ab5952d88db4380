using UnityEngine;

/// <summary>
/// The blast, enabled when the grenade goes off: every enemy within radius that still has its
/// collider (one already dying has lost it) is killed and the grenade is removed.
/// </summary>
public class GernadeThrow : MonoBehaviour {

	public float radius = 5;
	
	// Use this for initialization
	void Start () {
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if(enemy.collider != null && Vector3.Distance(enemy.transform.position,transform.position) <= radius)
				enemy.GetComponent<EnemyLife>().DestroyEnemy();
		}
		Destroy(gameObject);
	}
}
