/*
 * Counts how long this object stays in contact with anything tagged "bound". A coroutine restarts
 * itself once per second and increments a counter each time, logging when the count reaches five;
 * the coroutine is stopped by name when the contact ends.
 */
using UnityEngine;
using System.Collections;

public class Auto_reset : MonoBehaviour {

    private int basetime;

	// Use this for initialization
	void Start () {
        basetime = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag =="bound")
        {
        Debug.Log("enter Collision");    
        // Every new contact starts another coroutine chain, and all running chains increment the
        // same basetime field.
        StartCoroutine("timerCount");
        
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "bound")
        {
            StopCoroutine("timerCount");
        }
    
    }
   

    IEnumerator timerCount()
    {
        // The counter is incremented before each one-second wait, so the count reaches 5 and the
        // message is logged about five seconds after contact begins.
        basetime++;

        yield return new WaitForSeconds(1.0f);
            if (basetime >= 5)
            {
            Debug.Log("Car Is stuck");
            basetime = 0;
            StopCoroutine("timerCount");
            }
            else
            {
                StartCoroutine("timerCount");
            }
    }
    
}
