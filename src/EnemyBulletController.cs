/*
 * Moves a spawned bullet along its own forward axis, and removes it after lifetime seconds, once
 * it passes z -13, or when it hits an object tagged Player.
 */
using UnityEngine;

public class EnemyBulletController : MonoBehaviour {

	public float speed=3;
	public int lifetime = 2;

	// Use this for initialization
	void Start ()
	{
		Destroy (gameObject, lifetime);

	}
	void Update ()
	{
		transform.Translate (Vector3.forward*Time.deltaTime *speed);

		if (transform.position.z <= -13F) 
		{
			Destroy (gameObject);
		}
	}

	public void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player") 
		{
			Destroy (gameObject);
		}
	}
}
