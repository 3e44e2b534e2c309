/*
 * Drives a two-car selection screen. The left and right buttons move colCount between 0 and 1,
 * swap which arrow is visible and tween the container sideways. Play stores the choice in
 * PlayerPrefs under "car" as 1 or 2 and loads the loading scene, and back loads the menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class ChooseCar : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	public GameObject container;
	public GameObject play;
	public GameObject back;
	private int colCount;

	static Dictionary<string, int> cm;

	// Use this for initialization
	void Start () {
		UIEventListener.Get(left).onClick += OnBtnClick;
		UIEventListener.Get(right).onClick += OnBtnClick;
		UIEventListener.Get(play).onClick += OnBtnClick;
		UIEventListener.Get(back).onClick += OnBtnClick;
		// The stored default is car 1, which matches colCount 0 at start, so only the right arrow
		// is shown at first.
		PlayerPrefs.SetInt("car", 1);
		left.SetActive(false);
	}

	void OnBtnClick(GameObject obj){
		Debug.Log(obj.gameObject.name);
		switch(obj.gameObject.name){
		case "left":
			if(colCount > 0){
				colCount--;
				moveContainer();
				right.SetActive(true);
				left.SetActive(false);
			}
			break;
		case "right":
			if(colCount < 1){
				colCount++;
				moveContainer();
				right.SetActive(false);
				left.SetActive(true);
			}
			break;
		case "Play":
			ChooseCarValue();
			Application.LoadLevel("loading");
			break;
		case "back":
			Application.LoadLevel("menu");
			break;
		}
	}
	void ChooseCarValue(){
		if(colCount == 0){
			PlayerPrefs.SetInt("car", 1);
			Debug.Log("choosen ferrociari");
		}else if(colCount == 1){
			PlayerPrefs.SetInt("car", 2);
			Debug.Log("choosen houdu_gt");
		}
	}

	void moveContainer(){
		// Each index moves the container 4.11 units left, so index 1 slides it to x = -4.11 in a
		// 0.1 second ease-in tween.
		var parms = new TweenParms().Prop("localPosition", new Vector3(-4.11f * colCount, 0f, 0f)).Ease(EaseType.EaseInExpo);
		HOTween.To (container.transform, 0.1f, parms);
	}
}
