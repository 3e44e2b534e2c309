/*
 * Handles a pickup: when a "Player"-tagged collider enters the trigger, it adds 10 to the shared
 * static score, hides this renderer and spawns the effect. One second later, a coroutine destroys
 * both the effect and this object.
 */
using UnityEngine;
using System.Collections;

public class CoinGet : MonoBehaviour {

    public GameObject effect;
    private GameObject temp;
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
            NewBehaviourScript1.score += 10;
            this.gameObject.renderer.enabled = false;
            temp = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
            StartCoroutine("off");
            
        }
    }
    IEnumerator off()
    {
        Debug.Log("enter in collision");
        yield return new WaitForSeconds(1.0f);
        Destroy(temp);
        Destroy(this.gameObject);
        StopCoroutine("timerCount");
    }
}
