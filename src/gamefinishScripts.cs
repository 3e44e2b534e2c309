/*
 * Counts the player's entries into the start line up to three and updates the lap label; the third
 * entry saves the race time and sets the static comp.
 */
using UnityEngine;

public class gamefinishScripts : MonoBehaviour {

	public static bool comp;
	public static int laps;
	public UILabel lapstxt;

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" && laps < 3){
			laps++;
			lapstxt.text = laps+"/"+3;
			if(laps == 3){
				PlayerTimer._yourTime = TimerScript.timerFormatted;
				comp = true;
			}
		}
	}
}
