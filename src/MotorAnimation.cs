/*
 * On each physics step, cross-fades the player's animation between the left, right and idle clips
 * according to horizontal input. This happens only while the saved "GameMode" preference is 0; on
 * Android the accelerometer's x tilt replaces the horizontal axis.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour {

	public Transform player;
	public Animations animations;
 
	private int up = 0;
	private int down = 0;

	void Start () 
	{
	 
	}

	void FixedUpdate()
	{
		float h = 0;
		 
		if (PlayerPrefs.GetInt("GameMode") == 0)
		{
			h = Input.GetAxis("Horizontal");
			
			if(Application.platform == RuntimePlatform.Android)
			{
				h = Input.acceleration.x;
			}
			
			// Input between 0 and 0.1 matches no branch, so whichever clip is already playing
			// stays unchanged.
			if (h > 0.1f)
			{
				player.animation.CrossFade(animations.right.name, 0.5f);
			}
			else if (h < 0.0f)  
			{
				player.animation.CrossFade(animations.left.name, 0.5f);
			}
			else if (h == 0.0f) 
			{ 
				player.animation.CrossFade(animations.idel.name, 0.5f);
				up = 0;
				down = 0;
			}
		}
	}
	
	[System.Serializable]
	public class Animations
	{
		public AnimationClip idel;
		public AnimationClip right;
		public AnimationClip left;
		public AnimationClip jump;
		public AnimationClip crash;
		public AnimationClip won;
	}
}
