/*
 * On the first run, seeds default preferences, then loads SceneName once SplashTime seconds have
 * passed since the game started.
 */
using UnityEngine;

public class TimedScript : MonoBehaviour {

    public int SplashTime = 5;

    public string SceneName;
    void Start()
    {

        // A stored level of 0, which GetInt also returns when the key is missing, marks a first
        // run; level, snd, music and vib are then all set to 1.
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetInt("snd", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("vib", 1);
        }
    }

    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (Time.time > SplashTime)
        {
            Application.LoadLevel(SceneName);
        }
    }
}
