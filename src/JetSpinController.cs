using UnityEngine;

public class JetSpinController : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 80 degrees per second about the world forward axis; one turn takes 4.5 seconds.
		this.transform.Rotate(Vector3.forward * Time.deltaTime * 80, Space.World);
	}
}
