/*
 * Spawns a missile at height 0.8 and at this object's z, in one of two x lanes. The first comes
 * after 10 seconds, then one every 12 to 14 seconds.
 */
using UnityEngine;

public class MissileGenerator : MonoBehaviour {

	public Transform Missile;
	float positionx;
	// Use this for initialization
	void Start () {
	
	}
	
	public void StartMissileSpawner ()
	{
		InvokeRepeating ("GenerateMissile",10,Random.Range(12,15));
	}
	
	public void StopMissileSpawner ()
	{
		
		CancelInvoke ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GenerateMissile()
	{

		// pos is 1 or 2, which gives x -0.5 or 0.7.
		int pos = Random.Range(1,3);

		if (pos == 1)
			positionx = -0.5f;
		else if (pos == 2)
			positionx = 0.7f;
		else if (pos == 3)
			positionx = 0;

		Instantiate (Missile, new Vector3 (positionx, 0.8f, transform.position.z),Missile.transform.rotation);

	}
}
