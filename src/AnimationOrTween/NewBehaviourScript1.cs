/*
 * Runs a racing scene and its menus. NewBehaviourScript1 sets up the chosen car, the control mode,
 * the AI speeds and the sound in Awake and Start, then runs a one-second countdown coroutine. It
 * routes the registered UI button clicks through one switch on object names, and in Update it
 * shows speed, the wrong-way popup and, once, the finish screen. Race results live in static
 * fields of PlayerTimer and gamefinishScripts, which the static Reset clears together with input
 * flags kept in PlayerPrefs. The smaller classes show an elapsed clock, animate menu buttons, turn
 * a dragged steering wheel into a value from -1 to 1, and load a random promoted app image.
 */
using UnityEngine;
using System;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject _ferrari;
	public GameObject _houdu;

	public UILabel lapstxt;
	public GameObject car;
	public static int score=0;
	public GameObject popup;
	public GameObject checkPoint;
	public UILabel timer;
	public GameObject PlayBtn;
	public GameObject pauseBtn;
	public GameObject pausePanel;
	public GameObject restart;
	public GameObject mainmenu;
	public GameObject resume;
	/// <summary>
	/// Seconds left on the countdown. timerCount decrements it, and because it is static it
	/// survives scene loads, so Start and Reset both set it back to 300.
	/// </summary>
	public static int baseTime;

	public GameObject MoreGames;

	public GameObject mainScreenPanel;
	public GameObject GameOverPanel;
	public GameObject finishPanel;
	public GameObject crashPanel;
	public UILabel _speed;
	private int X = 0;

	public GameObject ReloadBtn;
	public GameObject MainMenuBtn;
	public GameObject moreGamesBtn2;
	bool Crash = false;
	bool TimeOver = false;

	public GameObject musicBg;

	public GameObject gameOver;
	public UILabel Coins;
	public UILabel BestTime;


	public UILabel Player1Time;
	public UILabel Player2Time;
	public UILabel Player3Time; 

	public UILabel Player1Coins;
	public UILabel Player2Coins;
	public UILabel Player3Coins; 
			


	/// <summary>
	/// Holds the countdown's starting value, so times - baseTime in postStarData is the number of
	/// seconds used so far.
	/// </summary>
	private float times;
	public GameObject soundoffBtn;
	public GameObject soundonBtn;
	private int lelo=0;

	private int kjs=0;
	private int x1=0;
	private int h=400;
	
	public GameObject mainmenu2;
	public GameObject moreGamePause;
	public GameObject Restart;
	void Awake()
	{
		car.SetActive(true);
		// Only values 1 and 2 of the "car" preference switch models; any other value leaves both
		// models as placed in the scene.
		if(PlayerPrefs.GetInt("car")==1)
		{
			_ferrari.SetActive(true);
			_houdu.SetActive(false);
			Debug.Log("Called from the first");
		}
		else if(PlayerPrefs.GetInt("car")==2)
		{
			_houdu.SetActive(true);
			_ferrari.SetActive(false);
		}
		
		// GameObject.Find returns only active objects, so both cameras must be active when Awake
		// runs, and frontCam must sit under a root object named like car.
		firstCam = GameObject.Find("backCam");
		secondCam = GameObject.Find(car.name+"/frontCam");
	}

	private string package = string.Empty;

	/// <summary>
	/// Guards the finish block in Update so it runs once per scene.
	/// </summary>
	int finishShown = 0;
	void Start () {
		// Mode 0 shows the steering wheel, mode 1 shows neither wheel nor buttons, and any other
		// value shows the left/right buttons.
		if(PlayerPrefs.GetInt("gameMode")==0)
		{
		stearing.SetActive(true);
			rightBtn.SetActive(false);
			leftBtn.SetActive(false);

		}
		else if(PlayerPrefs.GetInt("gameMode")==1)
		{
			stearing.SetActive(false);
			rightBtn.SetActive(false);
			leftBtn.SetActive(false);
		}
		else
		{
			stearing.SetActive(false);
			rightBtn.SetActive(true);
			leftBtn.SetActive(true);

		}

		// Clears static race state left from a previous scene before the values below are set.
		Reset();

		baseTime = 300;
		_topSpeed = 80f;
		_timeLeft = 0;
		// Integer Random.Range excludes its maximum, so the bounds are 30..49 and 120..139; each
		// AI car then gets a speed from smallValue up to largevalue - 1, for example 42..131.
		int smallValue = UnityEngine.Random.Range(30, 50); // 30 to 50
		int largevalue = UnityEngine.Random.Range(120,140); // 120 to 140
		car1.GetComponent<SmartAICar2_3>().maxSpeed = UnityEngine.Random.Range(smallValue,largevalue);
		car2.GetComponent<SmartAICar2_3>().maxSpeed = UnityEngine.Random.Range(smallValue,largevalue);
		car3.GetComponent<SmartAICar2_3>().maxSpeed = UnityEngine.Random.Range(smallValue,largevalue);

		coding.levelClicked = 1;
		lapstxt.text=0+"/"+3;

		PlayerPrefs.SetFloat("distance",8.47f);
		PlayerPrefs.SetFloat("height",3.91f);
		PlayerPrefs.SetInt ("score", 0);

				

		finishShown = 0;


		if(PlayerPrefs.GetInt("snd")==0)
		{
			AudioListener.volume = 0;
			soundonBtn.SetActive(false);
			soundoffBtn.SetActive(true);
		}
		else{
			AudioListener.volume = 1;
			soundonBtn.SetActive(true);
			soundoffBtn.SetActive(false);
		}
		PlayerPrefs.SetInt("comp", 2);

		// All of these buttons share one handler, which tells them apart by GameObject name.
		UIEventListener.Get(pauseBtn).onClick += OnButtonClk;
		UIEventListener.Get(PlayBtn).onClick += OnButtonClk;
		UIEventListener.Get(resume).onClick += OnButtonClk;
		UIEventListener.Get(restart).onClick += OnButtonClk;
		UIEventListener.Get(mainmenu).onClick += OnButtonClk;
		UIEventListener.Get(MoreGames).onClick += OnButtonClk;
		UIEventListener.Get(ReloadBtn).onClick += OnButtonClk;
		UIEventListener.Get(MainMenuBtn).onClick += OnButtonClk;
		UIEventListener.Get(moreGamesBtn2).onClick += OnButtonClk;
		UIEventListener.Get(soundoffBtn).onClick += OnButtonClk;
		UIEventListener.Get(soundonBtn).onClick += OnButtonClk;
		UIEventListener.Get(mainmenu2).onClick += OnButtonClk;
		UIEventListener.Get(moreGamePause).onClick += OnButtonClk;
		UIEventListener.Get(Restart).onClick += OnButtonClk;
		UIEventListener.Get(cameraBtn).onClick += OnButtonClk;
		times=baseTime;

		Debug.Log("Time is "+times);
	
		// Started by name, so the coroutine can restart itself the same way each second.
		StartCoroutine ("timerCount");

		StartCoroutine ("showBanerCor");
	}

	IEnumerator showBanerCor()
	{
		yield return new WaitForSeconds(1.5F);
	}
	/// <summary>
	/// The case strings must match the scene object names exactly; a click from an object with any
	/// other name does nothing.
	/// </summary>
	void OnButtonClk(GameObject obj)
	{
		switch(obj.gameObject.name)
		{
			// Reloads the current scene: GamePlay reloads itself, and any other scene loads
			// GamePlay2.
			case "reset":
			Debug.Log("ResetBtnCalled...");
			Time.timeScale=1f;
			if(Application.loadedLevelName=="GamePlay")
			{
				Application.LoadLevel("GamePlay");
			}
			else
			{
				Application.LoadLevel("GamePlay2");
			}
			
			break;
		case "PauseBtn":
			// Mutes only if sound is on, so resume does not unmute a game the player muted.
			// Setting timeScale to 0 also freezes WaitForSeconds in timerCount, so the countdown
			// stops while paused.
			if(PlayerPrefs.GetInt("snd")==1)
			{
				AudioListener.volume = 0f;
			}
			pausePanel.SetActive(true);
			pauseBtn.SetActive(false);
			Time.timeScale=0f;
			Debug.Log("enter the switch pause");
			break;
		case "resume":
			if(PlayerPrefs.GetInt("snd")==1)
			{
				AudioListener.volume = 1f;
			}
			pausePanel.SetActive(false);
			pauseBtn.SetActive(true);
			Time.timeScale=1f;
			Debug.Log("enter the switch play");
			break;
		case "PlayBtn":
			if(PlayerPrefs.GetInt("snd")==1)
			{
				AudioListener.volume = 1f;
			}
			PlayBtn.SetActive(false);
			pauseBtn.SetActive(true);
			Time.timeScale=1f;
			Debug.Log("enter the switch play");
			break;
		case "mainmenu":
			     Reset ();
				 Time.timeScale =1;
				 Application.LoadLevel("menu");
			
			
			break;
		case "mainmenuBtn":
			Reset ();
			Time.timeScale =1;
			Application.LoadLevel("menu");
			break;
		// The SoundOff button is the one shown while muted, so clicking it turns sound back on.
		case "SoundOff":
			soundoffBtn.SetActive(false);
			soundonBtn.SetActive(true);
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt("snd",1);
			break;
		case "SoundOn":
			AudioListener.volume = 0f;
			soundoffBtn.SetActive(true);
			soundonBtn.SetActive(false);
			PlayerPrefs.SetInt("snd",0);
			break;
		// Reset must run before the level counter is raised, because Reset does not touch
		// coding.levelClicked.
		case "nextBtn":
			Reset ();
			PlayerPrefs.SetInt ("only", 1);
			PlayerPrefs.SetInt ("reload", 1);
			Time.timeScale=1f;
			coding.levelClicked =coding.levelClicked+1;
			Debug.Log("level clicked :"+coding.levelClicked);
			Application.LoadLevel ("loading");

			break;
		case "restart":
			Debug.Log("ResetBtnCalled...");
			Time.timeScale=1f;
			if(Application.loadedLevelName=="GamePlay")
			{
				Application.LoadLevel("GamePlay");
			}
			else
			{
				Application.LoadLevel("GamePlay2");
			}
			
			break;
		case "reloadBtn":
			Debug.Log ("reload");
			Time.timeScale=1f;
			PlayerPrefs.SetInt ("only", 1);
			PlayerPrefs.SetInt ("reload", 1);
			Application.LoadLevel ("loading");
			
			break;
		// Flips between the back camera and the car's front camera, keeping exactly one of them
		// active.
		case "cameraBtn":
			if(firstCam.activeSelf)
			{
				firstCam.SetActive(false);
				secondCam.SetActive(true);
			}
			else
			{
				firstCam.SetActive(true);
				secondCam.SetActive(false);
			}
			break;
		case "MoreGBtn":
			Debug.Log("more game btn click");
			Application.OpenURL("market://search?q=pub:Example+Studio");
			break;
		case "img":
			break;
		}
	}
	/// <summary>
	/// Scores the finished level with 1 to 3 stars and saves them both under an lNstar key and in
	/// the "starData" string.
	/// </summary>
	void postStarData()
	{
		// When no data is saved yet, the array holds 9 nulls, and these join as empty slots.
		string[] total = new string[9];
		string starData = PlayerPrefs.GetString("starData");
		if(starData!=string.Empty)
		{
			total = starData.Split('|');
			Debug.Log(total.Length);
		}


		// Example: with 300 at start and 180 left, time is 120.
		int time = Mathf.RoundToInt(times-baseTime);
		

		
		// With 180 left, time is 120: 120 >= 180 fails, but 240 >= 180 gives "2". With 250 left,
		// time is 50 and no test passes, so the default "3" stays.
		string stars="3";
		if(time>=baseTime)
		{
			stars="1";
		}
		else if(time*2>=baseTime && time< baseTime)
		{
			stars="2";		
		}
		else if(time*3>=baseTime && time*2< baseTime)
		{
			stars="3";
		}
		// Levels outside 1..9 get no per-level key but still update the joined string.
		if(coding.levelClicked==1)
		{
			PlayerPrefs.SetInt("l1star",int.Parse(stars));
		}
		if(coding.levelClicked==2)
		{
			PlayerPrefs.SetInt("l2star",int.Parse(stars));
		}
		if(coding.levelClicked==3)
		{
			PlayerPrefs.SetInt("l3star",int.Parse(stars));
		}
		if(coding.levelClicked==4)
		{
			PlayerPrefs.SetInt("l4star",int.Parse(stars));
		}
		if(coding.levelClicked==5)
		{
			PlayerPrefs.SetInt("l5star",int.Parse(stars));
		}
		if(coding.levelClicked==6)
		{
			PlayerPrefs.SetInt("l6star",int.Parse(stars));
		}
		if(coding.levelClicked==7)
		{
			PlayerPrefs.SetInt("l7star",int.Parse(stars));
		}
		if(coding.levelClicked==8)
		{
			PlayerPrefs.SetInt("l8star",int.Parse(stars));
		}
		if(coding.levelClicked==9)
		{
			PlayerPrefs.SetInt("l9star",int.Parse(stars));
		}

	
		// Rewrites every slot with its old value and puts the new stars at index levelClicked-1.
		// Level 1 with no saved data gives "3||||||||", nine slots joined by eight bars.
		string finalData=string.Empty;
		for(int i=0;i<total.Length;i++)
		{
				if(i==coding.levelClicked-1)
				{
					finalData+=stars;
				}
				else
				{
					finalData+=total[i];
				}

				if(i<total.Length-1 )
				{
				finalData+="|";
				}

		}


		Debug.Log("result"+finalData);
		PlayerPrefs.SetString("starData",finalData);


	}
	/// <summary>
	/// Static and starting at 80, so the top-speed label only changes once the car reaches 80.
	/// </summary>
	static private float _topSpeed = 80f;
	public UILabel _topSpeedLabel;
	public UILabel _damageLabel;
	public UILabel _timerLeft;
	static private int _timeLeft = 0;
	public UILabel _timeLeftLabel;
	GameObject firstCam;
	GameObject secondCam;
	public GameObject cameraBtn;

	public GameObject leftBtn;
	public GameObject rightBtn;

	public static bool timeOut;
	public GameObject stearing;
	public GameObject brk;
	void Update()
	{
		// The speed is truncated to a whole number before it is shown.
		float speed = (int)car.GetComponent<CarControllerV2>().Speed;
		if(_topSpeed <= speed)
		{
			_topSpeed = speed;
			_topSpeedLabel.text = _topSpeed.ToString();
		}
		
		if(speed > 0 && speed < 1)
		{
			_speed.text = "0 Km/h";
		}
		else
		{
		_speed.text = speed.ToString()+" Km/h";
		}

		if(cube3.wrongWay == true)
		{
			popup.SetActive(true);
		}
		else
		{
			popup.SetActive(false);
		}

		// Reads the music preference every frame, so a change made elsewhere applies at once.
		if(PlayerPrefs.GetInt("music")==0)
		{
			musicBg.gameObject.GetComponent<AudioSource>().enabled=false;
		}
		else{
			musicBg.gameObject.GetComponent<AudioSource>().enabled=true;
			
		}
		// gamefinishScripts.comp marks the race as finished; finishShown keeps this block from
		// running again on later frames.
		if(gamefinishScripts.comp == true && finishShown == 0)
		{
			PlayerPrefs.SetInt("level", 1);
			
			Coins.text = PlayerTimer._yourPos.ToString();
			BestTime.text = PlayerTimer._yourTime.ToString();
			// Copies the remaining countdown seconds to the result label.
			ShowLeftTime();
			// Caps the shown damage at 100 percent.
			if(PlayerTimer._damage >= 100)
			{
				PlayerTimer._damage = 100;
			}
			_damageLabel.text = PlayerTimer._damage.ToString()+"%";
			Debug.Log("_damageLabel.text"+_damageLabel.text);

			Debug.Log("The value of the base time is:: "+baseTime);
			// Stops timerCount so the time-out screen cannot appear over the finish panel.
			StopAllCoroutines();
			finishShown=1;
			// Unlocks the next level by saving its number.
			PlayerPrefs.SetInt("level", coding.levelClicked+1);
			postStarData();


			Debug.Log("Code worked ");
			if(PlayerPrefs.GetInt("snd")==0)
				{
					gameOver.GetComponent<AudioSource>().enabled = false;
				musicBg.gameObject.GetComponent<AudioSource>().enabled = false;
				}
				else
				{
					gameOver.GetComponent<AudioSource>().enabled = true;
				musicBg.gameObject.GetComponent<AudioSource>().enabled = false;
				}
			
				// Level 9 hides the reload button; the other levels show it.
				if(coding.levelClicked==9)
				{
					mainScreenPanel.SetActive(false);
					GameOverPanel.SetActive(true);
					finishPanel.SetActive(true);
					ReloadBtn.SetActive(false);
					car.SetActive(false);
					pauseBtn.SetActive(false);
				}
				else
				{
					mainScreenPanel.SetActive(false);
					GameOverPanel.SetActive(true);
					finishPanel.SetActive(true);
					pauseBtn.SetActive(false);
					ReloadBtn.SetActive(true);
					car.SetActive(false);
				}
				
				PlayerPrefs.SetInt("doits",0);
				Time.timeScale = 1f;

		}
		// Consumes the crash flag by resetting it to 0.
		if(PlayerPrefs.GetInt("crash")==1)
		{
			Debug.Log("in code");

			PlayerPrefs.SetInt("crash",0);
		}
	}

	void ShowLeftTime()
	{
		_timeLeft = baseTime;
		Debug.Log("LeftTime is::: "+_timeLeft);
		_timeLeftLabel.text = _timeLeft.ToString();
	}

	/// <summary>
	/// Runs once a second by restarting itself after each wait. From 300, the 300th call brings
	/// baseTime to 0, which shows the time-out panel, disables the car controller and freezes time.
	/// </summary>
	IEnumerator timerCount()
	{
		baseTime--;
		_timerLeft.text = ""+baseTime;
		if(baseTime>=0 && baseTime < 1)
		{
			Debug.Log("I am in Timer Function Condition");
			mainScreenPanel.SetActive(false);
			GameOverPanel.SetActive(true);
			crashPanel.SetActive(true);
			ReloadBtn.SetActive(true);
			pauseBtn.SetActive(false);
			timeOut = true;
				car.gameObject.GetComponent<CarControllerV2>().enabled = false;
			Time.timeScale = 0;
			
		}
		else
		{
			yield return new WaitForSeconds (1f);
			StartCoroutine ("timerCount");
		}
	}
	
	/// <summary>
	/// Resets timeScale so the next scene does not start frozen.
	/// </summary>
	IEnumerator loadScene(string loadscene)
	{
		GC.Collect();
		AsyncOperation async = Application.LoadLevelAsync(loadscene);
		Time.timeScale=1f;
		yield return async;
	}

	/// <summary>
	/// Static, so scene buttons can call it without an instance. It zeroes the input and state
	/// flags kept in PlayerPrefs and the static race data shared with PlayerTimer,
	/// gamefinishScripts and cube3.
	/// </summary>
	public static void Reset()
	{
		PlayerPrefs.SetInt("nowstop",0);
		PlayerPrefs.SetInt("skid",0);
		
		PlayerPrefs.SetFloat("speed",0f);
		PlayerPrefs.SetInt("speedPressed",0);
		
		PlayerPrefs.SetFloat("back",0f);
		
		
		PlayerPrefs.SetInt("backPressed",0);
		
		PlayerPrefs.SetFloat("up",0f);
		
		
		PlayerPrefs.SetInt("upPressed",0);
		PlayerPrefs.SetFloat("down",0f);
		
		
		PlayerPrefs.SetInt("downPressed",0);
		
		PlayerPrefs.SetInt("comp",0);
		PlayerPrefs.SetInt("backss",0);
		PlayerPrefs.SetInt("launch",0);
		cube3.nowreset = false;
		gamefinishScripts.laps = 0;
		gamefinishScripts.comp = false;
		
		PlayerPrefs.SetInt("Player1Time",0);
		PlayerPrefs.SetInt("Player2Time",0);
		PlayerPrefs.SetInt("Player3Time",0);
		
		PlayerTimer._pos = 1;
		PlayerTimer._yourPos = 0;
		PlayerTimer._player1Pos = 0;
		PlayerTimer._player2Pos = 0;
		PlayerTimer._player3Pos = 0;
		PlayerTimer._yourTime = null;
		PlayerTimer._player1Time = null;
		PlayerTimer._player2Time = null;
		PlayerTimer._player3Time = null;
		baseTime = 300;
		_topSpeed = 80f;
		_timeLeft = 0;
			PlayerTimer._damage = 0;
			timeOut = false;
	}

}



/// <summary>
/// Static store of race positions, times and damage, read by NewBehaviourScript1 and cleared by its
/// Reset.
/// </summary>
public class PlayerTimer : MonoBehaviour
{
	static internal int _pos = 1;
	static internal int _yourPos = 0;
	

	static public int _currentPos = 1;


	static internal int _player1Pos = 0;

	static internal int _player2Pos = 0;

	static internal int _player3Pos = 0;

	static internal string _yourTime;
	
	static internal string _player1Time;
	
	static internal string _player2Time;
	
	static internal string _player3Time;
	static internal int _damage = 0;


	

	static public int _playerCurrentPos = 0;	
	static public int _player1CurrentPos = 0;	
	static public int _player2CurrentPos = 0;	
	static public int _player3CurrentPos = 0;	
	static public int _playerCurrentLap = 0;	
	static public int _player1CurrentLap = 0;	
	static public int _player2CurrentLap = 0;	
	static public int _player3CurrentLap = 0;	
}

/// <summary>
/// Shows the time since this component started. Time.time is scaled, so pausing with timeScale 0
/// stops the clock.
/// </summary>
public class TimerScript : MonoBehaviour 
{
	float timer;
	public static string timerFormatted; 

	public UILabel _timerText;

	void Start ()
	{
		timer = Time.time;
	}

	void Update ()
	{
		float t = Time.time - timer;
		
		TimeSpan time = TimeSpan.FromSeconds(t);
		// Format index 0 is never used, so the text begins with a literal "0:". For 75.5 seconds
		// it reads "0:1:15:500".
		timerFormatted = string.Format("0:{1:D1}:{2:D2}:{3:D3}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);

		_timerText.text = timerFormatted;
	}
}
public class UIAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Punches the object's position on its x axis over 1.5 seconds when it starts.
		iTween.PunchPosition(gameObject, iTween.Hash( "x", 0f, "time", 1.5 ));
 
	}
	
	// Update is called once per frame
	void Update () {
	}
}
/// <summary>
/// Slides the menu buttons in with iTween, each from x = 10 back to its placed position.
/// </summary>
public class mainItemMovement : MonoBehaviour {

	public GameObject playBtn;
	public GameObject settingBtn;
	public GameObject helpBtn;
	public GameObject moregamesBtn;
	public GameObject exitBtn;
	
	void Start()
	{
		movement();
	}
	
	void movement()
	{
		if(playBtn.gameObject != null)
		{
			// Every button waits 0.2 s, but durations grow from 0.3 to 1.3 s, so the buttons
			// settle one after another; exit and more games arrive together.
			iTween.MoveFrom(playBtn,iTween.Hash("x",10,"time",0.3,"easeType","easeInOutQuad","loopType",iTween.LoopType.none,"delay",0.2));		
		}

		if(settingBtn.gameObject != null)
		{
			iTween.MoveFrom(settingBtn,iTween.Hash("x",10,"time",0.7,"easeType","easeInOutQuad","loopType",iTween.LoopType.none,"delay",0.2));		
		}
		
		if(helpBtn.gameObject != null)
		{
			iTween.MoveFrom(helpBtn,iTween.Hash("x",10,"time",1,"easeType","easeInOutQuad","loopType",iTween.LoopType.none,"delay",0.2));		
		}

		if(exitBtn.gameObject != null)
		{
			iTween.MoveFrom(exitBtn,iTween.Hash("x",10,"time",1.3,"easeType","easeInOutQuad","loopType",iTween.LoopType.none,"delay",0.2));		
		}
		
		if(moregamesBtn.gameObject != null)
		{
			iTween.MoveFrom(moregamesBtn,iTween.Hash("x",10,"time",1.3,"easeType","easeInOutQuad","loopType",iTween.LoopType.none,"delay",0.2));		
		}
	}
}
/// <summary>
/// Turns drags on a UI steering wheel into a rotation and a value from -1 to 1, saved as the "set"
/// preference for other scripts to read.
/// </summary>
public class rotateSteer : MonoBehaviour {
	
	public float wheelAngleMax = 500;
	public new Camera camera;
	/// <summary>
	/// Set to -wheelAngle / wheelAngleMax, so 250 degrees with a max of 500 gives -0.5.
	/// </summary>
	public float wheelAngleScaledToOne;
	public float speedRotateBack = 1000;
	
	Vector3 wheelCenter;
	
	float wheelAngle;
	float wheelOldAngle;

	bool isReset = false;
	bool isPressed = false;
	
	void Start () {
		// The wheel center is taken once at Start, so moving the wheel later puts the angle math
		// off.
		wheelCenter = camera.WorldToScreenPoint(gameObject.transform.position);
		PlayerPrefs.SetFloat("set",0);
	}
	
	void Update () {
		if(!isPressed && !isReset){
			resetWheel();
		}
	}
	
	void OnPress(bool isPressed){
		this.isPressed = isPressed;
		// Records the starting touch angle from straight up, so the first drag adds only the
		// change from this point.
		wheelOldAngle = Vector2.Angle(Vector2.up, new Vector3(UICamera.lastTouchPosition.x - wheelCenter.x, UICamera.lastTouchPosition.y - wheelCenter.y));
		isReset = false;
	}
	
	void OnDrag(Vector2 delta) {
		if(isPressed){
			doSteeringCalculations();
			doSteeringWidgetRotation();
			PlayerPrefs.SetFloat("set",wheelAngleScaledToOne);
		}
	}

	
	/// <summary>
	/// Vector2.Angle gives 0..180 without a sign, so the side of the touch relative to the center
	/// decides the direction: on the right the angle goes down, on the left it goes up.
	/// </summary>
	void doSteeringCalculations(){
		float wheelAngleAdd = Vector2.Angle(Vector2.up, new Vector3(UICamera.lastTouchPosition.x - wheelCenter.x, UICamera.lastTouchPosition.y - wheelCenter.y));
		
		// Touches within 5 pixels of the center are ignored, where a small move would swing the
		// angle wildly.
		if(Vector2.Distance(new Vector2(UICamera.lastTouchPosition.x,UICamera.lastTouchPosition.y), new Vector2(wheelCenter.x,wheelCenter.y)) > 5){
			if(UICamera.lastTouchPosition.x > wheelCenter.x){
				wheelAngle -= (wheelAngleAdd - wheelOldAngle);
			}else{
				wheelAngle += (wheelAngleAdd - wheelOldAngle);
			}
		}
		
		// Clamped to ±wheelAngleMax; the default of 500 is more than one full turn.
		if(wheelAngle > wheelAngleMax){
			wheelAngle = wheelAngleMax;
		} else if(wheelAngle < -wheelAngleMax){
			wheelAngle = -wheelAngleMax;
		}
		
		// Stores this frame's angle so the next drag adds only the difference.
		wheelOldAngle = wheelAngleAdd;
		
		log("Wheel Angle: " + wheelAngle);
	}
	
	void doSteeringWidgetRotation(){
		transform.rotation = Quaternion.Euler(0,0,wheelAngle);
		
		if(wheelAngle != 0){
			wheelAngleScaledToOne = -wheelAngle / wheelAngleMax;
		} else {
			wheelAngleScaledToOne = 0;
		}
		
		log("Wheel Angle Scale To One: " + wheelAngleScaledToOne);
	}
	
	/// <summary>
	/// On the first frame after release with a nonzero angle, the widget shows the current angle,
	/// then the state is zeroed and 0 is published. On the next frame the else branch turns the
	/// widget to 0 and sets isReset, which stops further calls until the next press.
	/// </summary>
	void resetWheel(){
		if(!Mathf.Approximately(0, wheelAngle)){
			log("Resetting wheel angle: " + wheelAngle);
			doSteeringWidgetRotation();
			
			float wheelAngleReduction = speedRotateBack * Time.deltaTime;
			
			if(Mathf.Abs(wheelAngleReduction) > Mathf.Abs(wheelAngle)){
				wheelAngle = 0;
				return;
			}
			
			if(wheelAngle > 0){
				wheelAngle -= wheelAngleReduction;
			} else {
				
				wheelAngle += wheelAngleReduction;
			}
			  
			Debug.Log("steer resetted 1111");

			wheelAngle = 0;
			wheelAngleScaledToOne = 0;
			wheelOldAngle = 0;
			
			PlayerPrefs.SetFloat("set",wheelAngleScaledToOne) ;
		} else {
			Debug.Log("steer resetted");
			
			wheelAngle = 0;
			wheelAngleScaledToOne = 0;
			wheelOldAngle = 0;
			doSteeringWidgetRotation();
			isReset = true;
		}
	}
	
	/// <summary>
	/// Clears all state and both flags, so the next Update starts a wheel reset.
	/// </summary>
	public void reset(){
		wheelAngleScaledToOne = 0;
		wheelAngle  = 0;
		wheelOldAngle = 0;
		
		isReset = false;
		isPressed = false;
	}

	/// <summary>
	/// Discards its argument, so the log calls have no effect.
	/// </summary>
	void log(string info){
	}
}
/// <summary>
/// Shows one promoted app picked at random from a server list and opens its store page when
/// clicked.
/// </summary>
public class AppIconCode : MonoBehaviour
{
	public GameObject img;
	private string package= string.Empty ;
	void Start()
	{

		UIEventListener.Get(img).onClick += OnBtnClick;
		

		//URL of the xml file
		string url = "http://ads.example/ads_xml/xml.php";
		
		//Function to get xml from a url
		WWW xmlRoot =  new WWW (url);
		
		//Starting a coroutine to parse the xml file
		StartCoroutine( WaitForRequest(xmlRoot) );
	}

	void Update()
	{

	}

	void OnBtnClick(GameObject obj)
	{
		switch(obj.gameObject.name)
		{
			case "img1":
			OpenthisUrl();
			break;
		}

	}

	/// <summary>
	/// The reply is '|'-separated entries, each "package###imageUrl". One entry is picked at
	/// random; Random.Range(0, Length) never reaches Length, and Split always returns at least one
	/// element.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		string url = null;
		// check for errors
		

		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.data);
			string str = www.data;
			string[] result; 
			string[] result2; 
			result = System.Text.RegularExpressions.Regex.Split(str,"\\|");
			int rmprn = UnityEngine.Random.Range(0,result.Length);
			Debug.Log("result.Length::: "+result.Length);
			Debug.Log("rmprnrmprn::: "+rmprn);
			result2 = System.Text.RegularExpressions.Regex.Split(result[rmprn],"###");
			// Entries without "###" are skipped and no image is loaded.
			if (result2.Length < 2)
			{
				Debug.Log("WWW Error: unexpected entry format");
				yield break;
			}
			string packageName = result2[0].Trim();
			// Requires two or more dot-joined parts, each starting with a letter: "a.b1" passes,
			// "app" and "1a.b" fail.
			if (!System.Text.RegularExpressions.Regex.IsMatch(packageName, "^[A-Za-z][A-Za-z0-9_]*(\\.[A-Za-z][A-Za-z0-9_]*)+$"))
			{
				Debug.Log("WWW Error: invalid package name");
				yield break;
			}
			package = packageName;
			url =  result2[1];


			Debug.Log("The package name::: "+package);
			Debug.Log("The package name::: "+url);

			StartCoroutine (RealLoadImage(package,url));
			} else {
			Debug.Log("WWW Error: "+ www.error);
		}
	}

	/// <summary>
	/// Loads the image for the picked entry into the button's UITexture, and hides the button when
	/// no texture comes back.
	/// </summary>
	IEnumerator RealLoadImage(string package, string imageUrl)
	{
		
		
		WWW imageURLWWW = new WWW(imageUrl);
		yield return imageURLWWW ;
		
		if(imageURLWWW.texture != null)
		{
			img.GetComponent<UITexture>().mainTexture = imageURLWWW.texture;
		}
		else
		{
			img.SetActive(false);
		}
		yield return null ;
		
	}		
	/// <summary>
	/// Opens the store page for the package picked in WaitForRequest.
	/// </summary>
	public void OpenthisUrl()
	{
		Application.OpenURL("market://details?id="+package);
	}
}
/// <summary>
/// Static, so the selected car stays set across scene loads.
/// </summary>
public static class RaceManagerStaticData {
	public static GameObject SelectedCar;
}
namespace AnimationOrTween
{
	/// <summary>
	/// Reverse and Forward are -1 and +1, with Toggle as 0 between them.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Uses the same -1/0/+1 pattern as Direction to choose which finished direction disables the
	/// object.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Input events that can start a tween; the True/False forms pick one state of the paired
	/// event.
	/// </summary>
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
