/*
 * Holds three static pattern flags shared with other scripts; Start resets them so that only
 * pattern2 is true.
 */
using UnityEngine;

public class PatterCheck : MonoBehaviour {

    public static bool pattern1, pattern2 = true, pattern3;
    public GameObject lastPoint;
	// Use this for initialization
	void Start () {
        pattern1 = false;
        pattern2 = true;
        pattern3 = false; 
	}
	void Update () {
	
	}
}
