/*
 * Drives the player car each physics step unless its Rigidbody is kinematic: the Vertical axis
 * changes speed, clamped from 0 to topSpeed, and gameMode picks the steering from a saved value,
 * from the tilt or from the Horizontal axis.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {

	public float Speed;
	public float topSpeed = 200f;
	public float acceleration = 40f;
	public float turnSpeed = 60f;

	void FixedUpdate () {
		if(GetComponent<Rigidbody>().isKinematic){
			return;
		}
		float steer = Input.GetAxis("Horizontal");
		if(PlayerPrefs.GetInt("gameMode") == 0){
			steer = PlayerPrefs.GetFloat("set");
		}else if(PlayerPrefs.GetInt("gameMode") == 1){
			steer = Input.acceleration.x;
		}
		Speed = Mathf.Clamp(Speed + Input.GetAxis("Vertical") * acceleration * Time.deltaTime, 0, topSpeed);
		transform.rotation = transform.rotation * Quaternion.Euler(0, steer * turnSpeed * Time.deltaTime, 0);
		// Speed is read as km/h; for example, 72 gives 20 units a second, or 0.4 per 0.02-second
		// step.
		transform.position = transform.position + transform.forward * (Speed / 3.6f * Time.deltaTime);
	}
}
