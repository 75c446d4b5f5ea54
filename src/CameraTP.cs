using UnityEngine;

public class CameraTP : MonoBehaviour {

	// visible field
	public Transform tPlayer;					// target player
	public Transform tWorldContainer;			// object where is world for rotating

	// camera offsets
	public Vector3 offset;						// regular offset
	public Vector3 offsetMax;					// max offset for scroll mouse
	public Vector3 offsetMin;					// min offset for scroll mouse

	public float speedBackToGood 	= 5.0f;		// back speed to regular offset 

	// rotation world settings
	public string positiveRotKey	= "Q";		// positive rotation
	public string negativeRotKey 	= "E";		// negative rotation

	public Vector3 rotationInterval;			// one by one step rotation


	// scroll mouse settings
	public float speedScrollMouse 	= 1.0f;		//speed of scroll mouse
	public bool freezeXScrollMouse 	= true;		// stop height changing cameras on x
	public bool freezeYScrollMouse 	= false;	// stop height changing cameras on y
	public bool freezeZScrollMouse 	= false;	// stop height changing cameras on z

	// private - no visible
	private bool good 				= true;		// state where camera follows the player at the regular offset
	private bool tooClose;						// too close = moving to offset min
	private bool tooFar;						// too far = moving to offset max

	// Use this for initialization
	void Start () {
	
		if(tPlayer == null)
		{
			// Update reads tPlayer every frame, so without one the script disables itself.
			enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(good)
		{
			transform.position = new Vector3(tPlayer.position.x+offset.x,tPlayer.position.y+offset.y,tPlayer.position.z+offset.z);
		}
		else
		{
			if(tooClose)
			{
				transform.position = Vector3.MoveTowards(transform.position,new Vector3(tPlayer.position.x+offsetMin.x,tPlayer.position.y+offsetMin.y,tPlayer.position.z+offsetMin.z),speedBackToGood*Time.deltaTime);

				// MoveTowards lands exactly on the target once within one step, so this test ends
				// the easing.
				if(transform.position == (tPlayer.position + offsetMin))
				{
					good = true;
					tooClose = false;

					offset = offsetMin;

				}
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position,new Vector3(tPlayer.position.x+offsetMax.x,tPlayer.position.y+offsetMax.y,tPlayer.position.z+offsetMax.z),speedBackToGood*Time.deltaTime);

				if(transform.position == (tPlayer.position + offsetMax))
				{
					good = true;
					tooFar = false;

					offset = offsetMax;
				}
			}
		}


		// write letter on lowercase
		if(Input.GetKeyDown(positiveRotKey.ToLower()))
		{
			ChangeCameraAngle(rotationInterval);

		}
		else if(Input.GetKeyDown(negativeRotKey.ToLower()))
		{
			ChangeCameraAngle(-rotationInterval);
		}

		// getaxis = convert the move of mouse to float
		float msw = Input.GetAxis("Mouse ScrollWheel"); 

		if(msw != 0)
		{
			ChangeCameraHeight(msw*speedScrollMouse);
		}
	

	}

	void ChangeCameraHeight(float msw)
	{
		// Scroll input is ignored while easing back, but the limit check below still runs.
		if(good)
		{
			if(!freezeXScrollMouse)
			{
				// Scroll grows or shrinks the component's magnitude whatever its sign: with msw
				// 0.5, y 10 becomes 10.5 and z -8 becomes -8.5.
				if(offset.x > 0)
				{
					offset.x += msw;
				}
				else
				{
					offset.x -= msw;
				}		
			}
			if(!freezeYScrollMouse)
			{
				if(offset.y > 0)
				{
					offset.y += msw;
				}
				else
				{
					offset.y -= msw;
				}										
			}
			if(!freezeZScrollMouse)
			{
				if(offset.z > 0)
				{
					offset.z += msw;
				}
				else
				{
					offset.z -= msw;
				}		
			}


		} // check if its too close or too far

		// Only y is compared with the limits; reaching one replaces the whole offset, x and z
		// included, with offsetMin or offsetMax.
		if(offset.y > offsetMax.y)
		{
			good = false;
			tooFar = true;
			return;
		}
		else if(offset.y < offsetMin.y)
		{
			good = false;
			tooClose = true;
			return;
		}


	}

	void ChangeCameraAngle(Vector3 vRot)
	{
		if(tWorldContainer != null)
		{
			// x turns about world forward, y about up, z about right, all pivoting on the player.
			tWorldContainer.RotateAround(tPlayer.position,Vector3.forward,vRot.x);
			tWorldContainer.RotateAround(tPlayer.position,Vector3.up,vRot.y);
			tWorldContainer.RotateAround(tPlayer.position,Vector3.right,vRot.z);
		}
		else
		{
			Debug.Log("Please add world container to script");
		}

	}
}
