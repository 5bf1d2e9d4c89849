/*
 * Spawns enemy prefabs at one of the first two spawn points while a repeating invoke runs.
 * StartEnemySpawner first calls Enemy after one second, then repeats at an interval drawn once per
 * start, between 0.8 and 1.2 seconds. StopEnemySpawner cancels every invoke on this component.
 * Each Enemy call places three copies of one randomly chosen prefab at the same point.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

	public Transform[] positions;
	public Transform[] enemyprefeb;

	// Use this for initialization
	void Start () {
	
	}
	
	public void StartEnemySpawner ()
	{
		InvokeRepeating ("Enemy",1,Random.Range(0.8f,1.2f));
	}
	
	public void StopEnemySpawner ()
	{
		
		CancelInvoke ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GenerateEnemy1()
	{
		// Integer Random.Range excludes its upper bound, so pos is 0 or 1, and positions needs at
		// least two entries.
		int pos = Random.Range(0,2);
		int prefabIndex = Random.Range(0,enemyprefeb.Length);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		

	}
	public void GenerateEnemy2()
	{
		int pos = Random.Range(0,2);
		int prefabIndex = Random.Range(0,enemyprefeb.Length);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		


		
		
	}

	public void GenerateEnemy3()
	{
		int pos = Random.Range(0,2);
		int prefabIndex = Random.Range(0,enemyprefeb.Length);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		Instantiate (enemyprefeb [prefabIndex], positions [pos].transform.position, positions [pos].transform.rotation);
		

	}

	public void Enemy()
	{
		GenerateEnemy3();
	}
}
