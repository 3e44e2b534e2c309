/*
 * Runs the main menu. Start slides three buttons in with iTween, applies the stored music and
 * sound preferences, and routes each registered button's click to one handler keyed on the
 * object's name. The handler opens the chooser or settings panel, stores the chosen mode and loads
 * the loading scene, or flips the snd and music preferences and refreshes their on/off labels.
 * Update applies both preferences again every frame, so a flip takes effect on the next frame.
 */
using UnityEngine;

public class menupage : MonoBehaviour 
{
    public GameObject startgameBtn,optionBtn, moregameBtn, backBtnOp, backBtnchoose, moregameselectionPnl, startgamesclectionPnl,modeWheelBtn,modeAcciBtn,choosePnl,moreGames, moreGames2;

	/// <summary>
	/// Index stepped by the preBtn and nextBtn cases and kept between 0 and 3.
	/// </summary>
	private int colCount = 0;

    public GameObject bgSnd, soundBtn, musicBtn,selectionPnl,pausePnl;	

    void Start()
    {
        itweens();
        if (PlayerPrefs.GetInt("music") == 0)
        {
            bgSnd.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            bgSnd.GetComponent<AudioSource>().enabled = true;
        }

        if (PlayerPrefs.GetInt("snd") == 0)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

        UIEventListener.Get(startgameBtn).onClick += onBtnClick;
        UIEventListener.Get(optionBtn).onClick += onBtnClick;
        UIEventListener.Get(moregameBtn).onClick += onBtnClick;
        UIEventListener.Get(backBtnOp).onClick += onBtnClick;
        UIEventListener.Get(backBtnchoose).onClick += onBtnClick;
        UIEventListener.Get(modeWheelBtn).onClick += onBtnClick;
        UIEventListener.Get(modeAcciBtn).onClick += onBtnClick;
        UIEventListener.Get(moreGames).onClick += onBtnClick;
        UIEventListener.Get(moreGames2).onClick += onBtnClick;
        UIEventListener.Get(soundBtn).onClick += onBtnClick;
        UIEventListener.Get(musicBtn).onClick += onBtnClick;
    }

    //-- iTween
    void itweens()
    {
        // Moves each button to x = -1.3 with an ease-out; the third button moves at a lower speed
        // than the first two.
        iTween.MoveTo(startgameBtn, iTween.Hash("x", -1.3, "easeType", "easeOutQuad", "speed", 5));
        iTween.MoveTo(optionBtn, iTween.Hash("x", -1.3, "easeType", "easeOutQuad", "speed", 5));
        iTween.MoveTo(moregameBtn, iTween.Hash("x", -1.3, "easeType", "easeOutQuad", "speed", 4));
    }

    //-- Reset Values
    void resets()
    { 
        // Returns the three buttons to fixed local positions, so the next itweens call slides them
        // in again.
        startgameBtn.transform.localPosition = new Vector3(1214.4f, -47.94f,0);
        optionBtn.transform.localPosition = new Vector3(1225.3f, -516.2f, 0);
        moregameBtn.transform.localPosition = new Vector3(-1800f, -287.5f, 0);
    }

    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Reading the preferences every frame is what makes the sound and music flips in
        // onBtnClick take effect.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            bgSnd.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            bgSnd.GetComponent<AudioSource>().enabled = true;
        }

        if (PlayerPrefs.GetInt("snd") == 0)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

       
    }

	//-- Onclick Function
	void onBtnClick(GameObject obj)
	{
		// Dispatch uses the clicked object's name, so several registered buttons can share one
		// case, and a name that matches no case does nothing.
		switch(obj.gameObject.name)
		{
		case "startgame":
            choosePnl.SetActive(true);			
			break;
			
		case "option":
            pausePnl.SetActive(true);
            loadSettingPnl();
			break;
			
		case "moregames":
            Application.OpenURL("market://search?q=pub:Example+Studio");
			break;

		case "preBtn":
			// colCount goes down only while it is above 0; a click at 0 has no effect.
			if(colCount > 0)
			{
				colCount--;
			}
			else
				if(colCount == 0)
			{
			}
			break;
			
		case "nextBtn":
			if(colCount < 3)
			{
				colCount++;
			}
			else
				if(colCount == 3)
			{
			}
			break;

		case "wheel":
            // Stores mode 0 under the gameMode key; the Acci case stores 1. Both then load the
            // loading scene.
            PlayerPrefs.SetInt("gameMode", 0);
		 	Application.LoadLevel("loadingPage");
			break;

		case "Acci":
            PlayerPrefs.SetInt("gameMode", 1);
			Application.LoadLevel("loadingPage");
			break;
			
		case "backBtn":
			// The buttons are reset before itweens runs, so the slide replays from the positions
			// set in resets.
			resets();
			choosePnl.SetActive(false);
            pausePnl.SetActive(false);
			itweens();
			break;

        case "soundBtn":
            // Flips snd between 0 and 1, treating any non-zero value as on; Update then applies
            // the new volume.
            if (PlayerPrefs.GetInt("snd") == 0)
            {
                PlayerPrefs.SetInt("snd", 1);
            }
            else
            {
                PlayerPrefs.SetInt("snd", 0);
            }
            loadSettingPnl();
            break;

        case "musicBtn":
            if (PlayerPrefs.GetInt("music") == 0)
            {
                PlayerPrefs.SetInt("music", 1);
            }
            else
            {
                PlayerPrefs.SetInt("music", 0);
            }
            loadSettingPnl();
            break;
		}
	}

    void loadSettingPnl()
    {
		// GameObject.Find returns only active objects, so the option case activates pausePnl
		// before calling this method.
		GameObject musicOn = GameObject.Find(musicBtn.name + "/on");
		GameObject musicOff = GameObject.Find(musicBtn.name + "/off");
		GameObject soundOn = GameObject.Find(soundBtn.name + "/on");
		GameObject soundOff = GameObject.Find(soundBtn.name + "/off");


        // One label of each on/off pair is enabled to show the current preference, and the other
        // is disabled.
        if (PlayerPrefs.GetInt("snd") == 0)
        {
            soundOn.GetComponent<UILabel>().enabled = false;
            soundOff.GetComponent<UILabel>().enabled = true;
        }
        else
        {
            soundOn.GetComponent<UILabel>().enabled = true;
            soundOff.GetComponent<UILabel>().enabled = false;
        }
        if (PlayerPrefs.GetInt("music") == 0)
        {
            musicOn.GetComponent<UILabel>().enabled = false;
            musicOff.GetComponent<UILabel>().enabled = true;
        }
        else
        {
            musicOn.GetComponent<UILabel>().enabled = true;
            musicOff.GetComponent<UILabel>().enabled = false;
        }
    }
}
