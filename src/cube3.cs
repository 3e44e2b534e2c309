/*
 * A trigger zone that sets the static wrongWay while the player's forward direction points more
 * than 90 degrees from the zone's, and clears it on exit.
 */
using UnityEngine;

public class cube3 : MonoBehaviour {

	public static bool wrongWay;
	public static bool nowreset;

	void OnTriggerEnter(Collider other) {
		OnTriggerStay(other);
	}

	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Player"){
			wrongWay = Vector3.Dot(other.transform.forward, transform.forward) < 0;
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Player"){
			wrongWay = false;
		}
	}
}
