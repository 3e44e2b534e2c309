/*
 * Holds one static int, levelClicked, that any script can read or set.
 */
using UnityEngine;

public class coding : MonoBehaviour {

	public static int levelClicked;
}
