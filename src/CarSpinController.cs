using UnityEngine;

public class CarSpinController : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 80 degrees per second about the world up axis; one full turn takes 4.5 seconds.
		this.transform.Rotate(Vector3.up * Time.deltaTime * 80, Space.World);
	}
}
