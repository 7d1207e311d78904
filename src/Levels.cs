/*
 * Runs a level menu. On Android it creates a native exit dialog through the activity class. The
 * "levels" PlayerPrefs count enables colliders and hides lock overlays for the first unlocked
 * levels. Any tapped collider other than the back button loads the scene named like that
 * collider's object, and Escape on Android shows the exit dialog.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	public GameObject[] levels;
	public GameObject[] locked;
	private int unlockedLevels ;
	
	public GameObject loading;
	public AudioClip buttonsound;

	private RaycastHit hit;
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
	
    public GameObject buttonBack;

	void Start () {
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
		

		if(PlayerPrefs.GetInt("levels",0)==0){
			
			PlayerPrefs.SetInt("levels",1);
			
			
		}

		unlockedLevels=PlayerPrefs.GetInt("levels");
		
		
		// With 3 unlocked, levels[0] to levels[2] get their BoxColliders enabled so raycasts can
		// reach them, and locked[0] to locked[2] are hidden.
		for(int i=0;i<unlockedLevels;i++){
            levels[i].GetComponent<BoxCollider>().enabled = true;
			locked[i].SetActive(false);

		}

		
	}

	private void Update(){
		

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{

			// The click sound plays for any hit, before the back-button check.
			GetComponent<AudioSource>().PlayOneShot(buttonsound);

			if(hit.collider.gameObject == buttonBack){

				Application.LoadLevel(Application.loadedLevel - 1);	
			
			}else{
		
				loading.SetActive(true);
				// The scene to load is taken from the collider's object name, so each level
				// object's name must match a scene in the build.
				Application.LoadLevel (hit.collider.name);		    
				Debug.Log(hit.collider.name);
				
				
				

	  }
		}

        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {

            exitClassObject.Call("ShowExitDialog");
        }
	}


}
