/*
 * Fades a logo in and back out on the GUI as a splash before moving to another scene. Update moves
 * alpha according to FadeStatus, and OnGUI draws the logo and makes the state changes. Above 1,
 * OnGUI starts waiting and, in LoadNextLevelThenFadeOut mode, loads the scene at once. Below 0, it
 * either loads the scene or destroys the splash and its camera. When startAutomatically is off,
 * nothing moves until StartSplash is called.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    public enum SplashType
    {
        LoadNextLevelThenFadeOut, // Keeps splash screen until mext level is loaded.
        FadeOutThenLoadNextLevel  // Here splash is released first, therefore you see the black background before next scene is loaded.
    };

    enum FadeStatus
    {
        Paused,
        FadeIn,
        FadeWaiting,
        FadeOut
    };

    public enum LogoPositioning
    {
        Centered,
        Stretched
    };

    public string levelToLoad = string.Empty;     // Name of the next scene.
    public int guiDepth = 0;                      // Gui depth.
    public Texture2D splashLogo;                  // Texture2D of the splash screen logo.
    public float fadeSpeed = 0.3f;                // Speed when solid background & logo fades.
    public float waitTime = 0.5f;                 // The time that takes fading in & out after it waits before loads next level.
    public bool startAutomatically = true;        // Starts when scene is loaded.
    public bool waitForInput = false;             // Waits until player hits any key to begin fadding.
    // NOTE: WaitTime setting will be ignored in this mode.
    public SplashType splashType = SplashType.LoadNextLevelThenFadeOut;

    private FadeStatus status = FadeStatus.FadeIn;
    /// <summary>
    /// Update does not clamp alpha, so it can pass 1 or drop below 0 for a frame; OnGUI clamps it
    /// only for drawing and uses the overshoot to change state.
    /// </summary>
    private float alpha = 0;
    private float timeFadingInFinished;
    private Camera oldCam;
    private GameObject oldCamGO;

    public LogoPositioning logoPositioning = LogoPositioning.Centered;
    private Rect splashLogoPos = new Rect();
    private bool loadingNextLevel = false;

    void Start()
    {
        #region Splash Image Switching Codes
        // Picks a logo resource by screen width. Widths up to 480 share one texture; for example,
        // a 1024-pixel-wide screen falls in the 800 to 1280 band.
        if (Screen.width <= 320)
        {
            splashLogo = (Texture2D)Resources.Load("welvinor320", typeof(Texture2D));
        }
        else if (Screen.width > 320 && Screen.width <= 480) 
        {
            splashLogo = (Texture2D)Resources.Load("welvinor320", typeof(Texture2D));
        }
        else if (Screen.width > 480 && Screen.width <= 800)
        {
            splashLogo = (Texture2D)Resources.Load("welvinor480", typeof(Texture2D));
        }
        else if (Screen.width > 800 && Screen.width <= 1280)
        {
            splashLogo = (Texture2D)Resources.Load("welvinor800", typeof(Texture2D));
        }
        else if (Screen.width > 1280 && Screen.width <= 1910)
        {
            splashLogo = (Texture2D)Resources.Load("welvinor1280", typeof(Texture2D));
        }
        else if (Screen.width > 1910 && Screen.width <= 2048)
        {
            splashLogo = (Texture2D)Resources.Load("welvinor1920", typeof(Texture2D));
        }
        else
        {
            splashLogo = (Texture2D)Resources.Load("welvinor2048", typeof(Texture2D));
        }
        #endregion
        
        if (startAutomatically)
        {
            status = FadeStatus.FadeIn;
        }
        else
        {
            status = FadeStatus.Paused;
        }

        oldCam = Camera.main;
        // The camera and its GameObject are both kept because later steps lower the camera's
        // depth, strip its components and finally destroy its GameObject.
        oldCamGO = Camera.main.gameObject;

        if (logoPositioning == LogoPositioning.Centered)
        {
            // Example: an 800x480 screen and a 256x128 logo give x = 400 - 128 = 272 and y = 240 -
            // 64 = 176, with the logo drawn at native size.
            splashLogoPos.x = Screen.width * 0.5f - splashLogo.width * 0.5f;
            splashLogoPos.y = Screen.height * 0.5f - splashLogo.height * 0.5f;
            splashLogoPos.width = splashLogo.width;
            splashLogoPos.height = splashLogo.height;
        }
        else
        {
            splashLogoPos.x = 0;
            splashLogoPos.y = 0;
            splashLogoPos.width = Screen.width;
            splashLogoPos.height = Screen.height;
        }

        if (splashType == SplashType.LoadNextLevelThenFadeOut)
        {
            // Keeping this script and the camera alive lets the fade-out finish in the next scene
            // after LoadLevel is called.
            DontDestroyOnLoad(this);
            DontDestroyOnLoad(Camera.main);
        }

        // This is only a warning; both load calls check levelToLoad again and skip loading when it
        // is empty.
        if ((Application.levelCount <= 1) || (levelToLoad == string.Empty))
        {
            Debug.LogWarning("Invalid levelToLoad value.");
        }
    }

    // Use this function to initialize the script if start automatically is false.
    public void StartSplash()
    {
        status = FadeStatus.FadeIn;
    }

    void Update()
    {
        switch (status)
        {
            case FadeStatus.FadeIn:                                             // Transparent to opaque.
                // Alpha grows by fadeSpeed per second, so at the default 0.3 a full fade-in takes
                // about 3.3 seconds.
                alpha += fadeSpeed * Time.deltaTime;
                break;
            case FadeStatus.FadeWaiting:
                // Without waitForInput, the logo holds for waitTime seconds after fading in; with
                // it, any key press ends the hold.
                if (((!waitForInput) && (Time.time >= (timeFadingInFinished + waitTime)))   ||
                    (waitForInput && Input.anyKey))
                {
                    status = FadeStatus.FadeOut;
                }
                break;
            case FadeStatus.FadeOut:                                            // Opaque to transparent.
                alpha += -fadeSpeed * Time.deltaTime;
                break;
        }
    }

    void OnGUI()
    {
        GUI.depth = guiDepth;

        if (splashLogo != null)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, Mathf.Clamp01(alpha));
            GUI.DrawTexture(splashLogoPos, splashLogo);

            if (alpha > 1)
            {
                // Setting alpha back to exactly 1 keeps this branch from running again, because
                // the waiting state leaves alpha unchanged.
                status = FadeStatus.FadeWaiting;
                timeFadingInFinished = Time.time;
                alpha = 1.0f;

                if (splashType == SplashType.LoadNextLevelThenFadeOut)
                {
                    // A depth of -1000 makes the carried-over camera render first, so cameras in
                    // the loaded scene draw over it.
                    oldCam.depth = -1000;
                    loadingNextLevel = true;
                    if (Application.levelCount >= 1 && levelToLoad != string.Empty)
                    {
                        Application.LoadLevel(levelToLoad);
                    }
                }
            }

            // In FadeOutThenLoadNextLevel mode the scene loads only after the logo has fully faded
            // out. In the other mode the scene was already loaded at fade-in, so only cleanup
            // remains.
            if (alpha < 0)
            {
                // Splash screen has finished but did not require to load scene after fadingIn.
                if (splashType == SplashType.FadeOutThenLoadNextLevel)
                {
                    if (Application.levelCount >= 1 && levelToLoad != string.Empty)
                    {
                        Application.LoadLevel(levelToLoad);
                    }
                }
                else      // Destroy splash as requested.
                {
                    Destroy(oldCamGO);
                    Destroy(this);
                }
            }
        }
    }

    void OnLevelWasLoaded(int lvlIdx)
    {
        if (loadingNextLevel)
        {
            // Once the new scene is in, strips the carried-over camera's AudioListener and
            // GUILayer; its GameObject remains until the fade-out destroys it.
            Destroy(oldCam.GetComponent<AudioListener>());
            Destroy(oldCam.GetComponent<GUILayer>());
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1.0f, 0.0f, 0.0f, 0.5f);
        Gizmos.DrawCube(transform.position, new Vector3(1, 1, 1));
    }
}
