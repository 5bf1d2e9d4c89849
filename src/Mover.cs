using UnityEngine;

public class Mover : MonoBehaviour {
	public float valuez;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 20 units per second along local back; once the world z reaches -60, it jumps to
		// valuez and loops.
		transform.Translate (Vector3.back * 20 * Time.deltaTime);
		if (transform.position.z <= -60f) {
			transform.position = new Vector3 (transform.position.x, transform.position.y, valuez);
		}
	}
}
