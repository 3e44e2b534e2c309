/*
 * Switches to camera2 while a "Player"-tagged collider is inside this trigger, and back to
 * cameramain when it leaves.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {

    public GameObject cameramain, camera2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Switch The Camera");
            camera2.SetActive(true);
            cameramain.SetActive(false);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Applies the same switch again on every frame the player stays inside, so camera2
            // remains the active camera for the whole stay.
            camera2.SetActive(true);
            cameramain.SetActive(false);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            camera2.SetActive(false);
            cameramain.SetActive(true);
        }
    }
}
