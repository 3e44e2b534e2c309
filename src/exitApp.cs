/*
 * Drives an exit confirmation popup. The exit button or Escape hides btnPnl and shows exitPop, the
 * no button reverses this, and the yes button quits. All three buttons share one click handler
 * that dispatches on the clicked object's name.
 */
using UnityEngine;

public class exitApp : MonoBehaviour 
{

    public GameObject yesBtn, noBtn, exitPop, exitBtn,btnPnl;

	// Use this for initialization
	void Start () 
	{
        UIEventListener.Get(exitBtn).onClick += OnButtonClick;
		UIEventListener.Get(noBtn).onClick += OnButtonClick;
		UIEventListener.Get(yesBtn).onClick += OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			btnPnl.SetActive(false);
			exitPop.SetActive(true);
		}
	}

    void OnButtonClick(GameObject obj)
	{
		// The cases match GameObject names, so a button whose scene name differs from its case
		// reaches no action.
		switch(obj.gameObject.name)
		{
			case "exitBtn":
                btnPnl.SetActive(false);
			   exitPop.SetActive(true);
			   break;
			   
			case "noBtn":
               exitPop.SetActive(false);
               btnPnl.SetActive(true);
			   break;
			   
			case "yesBtn":
			   Application.Quit();
			   break;
		}
    }
    
    void LateUpdate()
    {
        // On Android this shows the popup again on every frame Escape is held, in addition to the
        // key-down check in Update.
        if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
			btnPnl.SetActive(false);
			exitPop.SetActive(true);
        }
    }
}
