/*
 * Moves an AI car straight ahead unless it is kinematic, adding acceleration each second up to
 * maxSpeed; maxSpeed starts at 0, which keeps the car still until it is set.
 */
using UnityEngine;

public class SmartAICar2_3 : MonoBehaviour {

	public float maxSpeed;
	public float acceleration = 30f;
	public float speed;

	void FixedUpdate () {
		if(GetComponent<Rigidbody>().isKinematic){
			return;
		}
		speed = Mathf.Min(speed + acceleration * Time.deltaTime, maxSpeed);
		transform.position = transform.position + transform.forward * (speed / 3.6f * Time.deltaTime);
	}
}
