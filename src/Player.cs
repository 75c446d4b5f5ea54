using UnityEngine;

public class Player : MonoBehaviour {

	private Rigidbody rb;
	public float speed = 2.0f;
	public float speedRot = 90.0f;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();

	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {

		// Movement

		float newSpeed = 0;

		
		if (Input.GetKey(KeyCode.LeftShift))
		{
			// Sprint adds triple speed on top, so speed 2 gives 8 units per second.
			newSpeed = speed*3;
		}


		Vector3 vMove = Vector3.zero;

		vMove.x =  Input.GetAxis("Horizontal") *(speed+newSpeed)*Time.deltaTime;
		vMove.z = Input.GetAxis("Vertical")*(speed+newSpeed)*Time.deltaTime;

		rb.MovePosition(transform.position+vMove);



		// Rotation

		Plane plane = new Plane(Vector3.up, transform.position); // plane where pivot is on global unscaled y axis
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float distance = 0; // this will return the distance from the camera to the hit point
		Vector3 point = transform.position;

		if (plane.Raycast(ray, out distance))
		{
			point = ray.GetPoint(distance);
			Quaternion newRotation = Quaternion.LookRotation(point - transform.position);
			// Slerp clamps t at 1: speedRot 90 times a 0.02 s step is 1.8, so the turn finishes in
			// one step.
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, speedRot*Time.deltaTime);
		}


	

	}
}
