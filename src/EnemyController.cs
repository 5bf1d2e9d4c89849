/*
 * Drives one enemy. It flies along world forward at a fixed speed, fires bullets aimed at the
 * player through a repeating invoke, and is removed after 12 seconds, once it passes z -13, or
 * when it touches the player.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public Transform EnemyBullet;
	public Transform Pos; 
	float EnemySpeed;
	Transform playerTrans ;
	float yVelocity ;
	int NumberOfBulletRound=1;

	// Use this for initialization
	void Start ()
	{
		EnemySpeed=2.6f;
		StartBulletSpawner ();
		Destroy (gameObject, 12);
	}
	void OnDestroy ()
	{
		StopBulletSpawner();
	
	}
	
	public void StartBulletSpawner ()
	{
		// It fires at once and then every 30 seconds, so an enemy that lasts its 12 seconds fires
		// a single volley.
		InvokeRepeating ("shoot",0,30);
	}
	
	public void StopBulletSpawner ()
	{

		CancelInvoke ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Vector3.forward*(Time.deltaTime*EnemySpeed),Space.World);
		
		if (transform.position.z <= -13F)
			Destroy (gameObject);
	}


	public void shoot()
	{

		for (int i=1; i<=NumberOfBulletRound; i++) 
		{	

			Transform bulletClone = Instantiate(EnemyBullet, Pos.position, transform.rotation) as Transform;
			
			// Each bullet faces the player's position at the moment it spawns and keeps that
			// heading.
			bulletClone.transform.LookAt(GameManager.Instance.PlayerTransform);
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
