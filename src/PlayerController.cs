/*
 * Moves the player's craft within a fixed box using touch-control axes or arrow keys, tilts the
 * craft and the main camera with its x position, and fires guns and seeker missiles every frame.
 * Both weapon cooldowns count frames, not seconds. Any collision calls GameOver.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float movement ;
	public static float SeekerTime = 0;
	public float BulletwaitTime = 15;
	public float SeekerWaittime = 50;
	public float movementUp ;
	public GameObject Bullet;
	public Transform Seeker;
	float BulletTime;
	public Transform RightGunPos;
	public Transform LeftGunPos;
	public static Transform PlayerTransform;
	float SmoothVolacity = 0;
	float smoothVelocity;
	float LeftRightSpeed = 15;
	GUITexture machine;
	GUITexture missile;
	AudioSource firingSound;

	void OnEnable()
	{
		SoundManager.PlaySFX ("PlayerActive");
	}
	// Use this for initialization
	void Start () 
	{
		SeekerTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The touch axis takes priority; arrow keys apply only when it reads exactly zero, and
		// they move at 0.8 units per second.
		if (CFInput.GetAxis ("Horizontal") < 0 || CFInput.GetAxis ("Horizontal") > 0) 
		{
			movement += CFInput.GetAxis ("Horizontal") * Time.deltaTime;
		}
		else if (Input.GetKey(KeyCode.LeftArrow)) 
		{
			movement -= 0.8f*Time.deltaTime;
		} 
		else if(Input.GetKey(KeyCode.RightArrow)) 
		{
			movement += 0.8f*Time.deltaTime;
		}


		if (CFInput.GetAxis ("Vertical") < 0 || CFInput.GetAxis ("Vertical") > 0) 
		{
			movementUp += CFInput.GetAxis ("Vertical") * Time.deltaTime;

		}
		else if(Input.GetKey(KeyCode.UpArrow)) 
		{			
			movementUp += 0.8f*Time.deltaTime;
		} 
		else if(Input.GetKey(KeyCode.DownArrow)) 
		{
			movementUp -= 0.8f*Time.deltaTime;
		}



		// Keeps x in [-1, 1] and y in [0.2, 2.5]; z is left unchanged.
		movement = Mathf.Clamp(movement, -1, 1);
		movementUp = Mathf.Clamp(movementUp, 0.2f, 2.5F);
		transform.position = new Vector3 (movement,movementUp , transform.position.z);
        // The x offset, with slight jitter, is the tilt target, eased over 0.2 seconds; the camera
        // then leans the other way at a fifth of that tilt.
        float angle = Mathf.SmoothDampAngle (transform.rotation.z, movement+Random.Range(-0.015F,0.015F) , ref smoothVelocity, 0.2F);

		transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,angle,1);
		Camera.main.transform.rotation = new Quaternion(Camera.main.transform.rotation.x,Camera.main.transform.rotation.y,transform.rotation.z*-0.2f,1);



		Shoot ();


	}


	public void Shoot()
	{
		bool fireButtonDown = CFInput.GetButtonDown("Fire1");

		Debug.Log ("   SHOTTING  :: :: ::  :" + fireButtonDown);

		// Guns fire while Space is held or canShoot is set; the shot sound is replayed whenever it
		// ends and is paused when firing stops.
		if (Input.GetKey(KeyCode.Space)  || GameManager.Instance.canShoot) 
		{

			
			if(firingSound==null)
				firingSound = 	SoundManager.PlaySFX ("player_shooting");


			if(!firingSound.isPlaying )
					firingSound = SoundManager.PlaySFX ("player_shooting");
			


				// With BulletwaitTime 15, BulletTime runs from 0 to 15, so a pair of bullets
				// leaves every 16 frames.
				if (BulletTime >= BulletwaitTime) 
				{		

					Instantiate (Bullet, RightGunPos.position, Quaternion.identity);
					Instantiate (Bullet, LeftGunPos.position, Quaternion.identity);
			
					BulletTime = 0;
				}

				else 
					BulletTime++;
			}
			else if(firingSound!=null)
			firingSound.Pause();

		
			if(Input.GetKey(KeyCode.W) || GameManager.Instance.canShootMissile)
			{

				// The static cooldown counts down only while missile input is active; each shot
				// spends one MissilePoint and clears canShootMissile, so a canShootMissile request
				// fires a single missile.
				if(SeekerTime<=0)
		        {
				
				if (GameManager.Instance.MissilePoints > 0) 
				{
					Transform seekerClone = Instantiate (Seeker, transform.position, Quaternion.identity) as Transform;
					SoundManager.PlaySFX ("MissileShoot");
					seekerClone.transform.position = transform.position + new Vector3 (0, -0.02f, 0.1f);
					SeekerTime = SeekerWaittime;
					GameManager.Instance.MissilePoints --;
					GameManager.Instance.canShootMissile = false;
				}

			      }
		        else 
			        SeekerTime --;
		}
	}

	public void OnCollisionEnter (Collision collision)
	{
		GameManager.Instance.GameOver ();
	}
}
