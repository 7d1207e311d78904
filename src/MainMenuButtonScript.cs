/*
 * Runs the main menu, casting rays from the Camera on this object. Start resets timeScale and sets
 * up ads, fetching and showing an interstitial. On Android it also creates the native exit dialog.
 * A tapped button turns grey and returns to white 0.2 s later; play loads a scene after 0.5 s,
 * while the other two buttons call AdNetwork helpers.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {
	
	private RaycastHit hit;

	public AudioClip buttonClick;
	
	public GameObject playButton,moreButton,exitButton;
	
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
    private Camera cam;
	void Start () {
        cam = transform.GetComponent<Camera>();
		// Both coroutines here use WaitForSeconds, which runs on scaled time, so timeScale is set
		// back to 1 in case an earlier scene changed it.
		Time.timeScale = 1;

		AdNetworkID_Android.LoadAdNetworks ();
		HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
		HZInterstitialAd.fetch("default");
		HZInterstitialAd.show("default");


        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
	}
	
	void Update () {
        // Pressing Escape shows an interstitial on any platform; releasing it opens the exit
        // dialog only on Android.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdMob.showInterstitial();
        }
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
           
            exitClassObject.Call("ShowExitDialog");
        }
	    Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject == playButton)
			{
				playButton.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(ChangeButtonState(playButton));
				// The delay leaves time for the grey flash before the scene changes.
				StartCoroutine(PlayDelay());
			}


			
			if(hit.collider.gameObject == moreButton)
			{
				moreButton.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(ChangeButtonState(moreButton));
				AdNetwork.moreAppsLink();
			}

			
			if(hit.collider.gameObject == exitButton)
			{
				exitButton.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(ChangeButtonState(exitButton));
				AdNetwork.SendFeedbackMail();

			}

		}
	}

	IEnumerator PlayDelay()
	{
		yield return new WaitForSeconds(0.5f);
		// The scene loaded is two build indices past this one.
		Application.LoadLevel(Application.loadedLevel+2);
	}
	
	IEnumerator ChangeButtonState(GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
	}
}
