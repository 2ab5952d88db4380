using UnityEngine;

/// <summary>
/// The blast, enabled when the grenade goes off: every enemy within radius is killed and the
/// grenade is removed.
/// </summary>
public class GernadeThrow : MonoBehaviour {

	public float radius = 5;
	
	// Use this for initialization
	void Start () {
		foreach(GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if(Vector3.Distance(Enemy.transform.position,transform.position) <= radius)
				Enemy.GetComponent<EnemyLife>().DestroyEnemy();
		}
		Destroy(gameObject);
	}
}
