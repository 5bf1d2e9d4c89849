using UnityEngine;

public class CameraScript : MonoBehaviour {

	public static float ShakeAmount = 0;
	Vector3 OriginalPosition;
	public float Speed = 0.01f;
	public GameObject guiContainer;
	Vector3 GuiPosition;

	// Use this for initialization
	void Start ()
	{
		// Rest pose that AnimateCamera glides toward along z, snapping here once z reaches -12.8.
		OriginalPosition = new Vector3(0f,1.668984f,-12.8f);
		ShakeAmount = 0;
		GuiPosition = guiContainer.transform.position;
	}
	
	public void AnimateCamera()
	{
		if(this.transform.position.z <= -12.8F)
		{
			Debug.Log("   :::::   : : :  : : "+ this.transform.position.z);
			float z =this.transform.position.z + Speed;
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,z);
		}
		if(this.transform.position.z >= -12.8F)
			this.transform.position = OriginalPosition;
	}

	// Update is called once per frame
	void Update ()
	{
		if(GameManager.Instance.isGameStarted)
			AnimateCamera ();

		if(CameraScript.ShakeAmount>0)
		{
			// ShakeAmount counts frames, so 25 shakes for 25 frames; only the z offset shrinks as
			// it counts down.
			var ShakePosition = new Vector3(Random.Range(-0.5F,0.5F),Random.Range(-0.5F,0.5F),Random.Range(-0.5F,0.5F)*0.002F*ShakeAmount);
			this.transform.position -= ShakePosition;
			// Shift the GUI from its rest by the same offset so it stays with the camera, and put it back
			// when the shake ends.
			guiContainer.transform.position = GuiPosition - ShakePosition;
			CameraScript.ShakeAmount--;
			if(CameraScript.ShakeAmount<=0)
				guiContainer.transform.position = GuiPosition;
		}
		
		if(Input.GetKey(KeyCode.Escape))
			Time.timeScale=1;
		
		if(Input.GetKeyDown(KeyCode.S))
			CameraScript.ShakeAmount = 25;
	}
}
