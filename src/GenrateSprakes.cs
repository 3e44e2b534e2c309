/*
 * Whenever a "Player"-tagged object collides with this object, spawns the sparks prefab at the
 * first contact point and destroys it one second later from a coroutine.
 */
using UnityEngine;
using System.Collections;

public class GenrateSprakes : MonoBehaviour 
{

	public GameObject sparks;

    private GameObject temp;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
		if (collision.gameObject.tag == "Player")
		{
			ContactPoint contact = collision.contacts[0];
			// The rotation is identity, so the spawned effect keeps the orientation set in the
			// prefab.
			temp = Instantiate(sparks, contact.point, Quaternion.identity) as GameObject;
      
            StartCoroutine("off");
		}
	}
    IEnumerator off()
    {
        
        yield return new WaitForSeconds(1.0f);
        Destroy(temp);
        StopCoroutine("timerCount");
    }
}
