/*
 * Runs a pre-race countdown. Starting one second after Start, StartRace fires once a second and
 * shows 3, 2, 1 and Go with clips 0 to 3. On Go it frees the rigidbodies of the four named cars,
 * stops the repeat and hides the label half a second later.
 */
using UnityEngine;

public class RaceCountDown : MonoBehaviour {
	public AudioSource startraceSource;
	public AudioClip[] raceClips;
	public UILabel lblCount;
	/// <summary>
	/// Starts at 4 so the first tick shows 3; raceClips needs at least four entries for the four
	/// ticks.
	/// </summary>
	private int counter = 4;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ("StartRace", 1, 1);
	}

	void StartRace(){
		Debug.Log (counter);
		switch (counter) {
		case 4:
			lblCount.text = "3";
			counter--;
			gameObject.GetComponent<AudioSource>().PlayOneShot(raceClips[0],1f);
			break;
		case 3:
			lblCount.text = "2";
			counter--;
			gameObject.GetComponent<AudioSource>().PlayOneShot(raceClips[1],1f);
			break;
		case 2:
			lblCount.text = "1";
			counter--;
			gameObject.GetComponent<AudioSource>().PlayOneShot(raceClips[2],1f);
			break;
		case 1:
			counter--;
			lblCount.text = "Go";
			gameObject.GetComponent<AudioSource>().PlayOneShot(raceClips[3],1f);
			GameObject.Find("car1").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("car2").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("car3").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("Player").GetComponent<Rigidbody>().isKinematic = false;
			CancelInvoke();
			Invoke("RemoveLable",0.5f);
			break;
		}
	}

	void RemoveLable(){
		lblCount.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
