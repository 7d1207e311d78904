/*
 * Runs a level-selection screen by casting a ray from the main camera on each click. The "levels"
 * PlayerPrefs key holds how many levels are unlocked. That count decides which lock overlays show
 * and whether a tapped picture loads its scene or opens the locked dialogue. While the dialogue is
 * open, picture and back taps are ignored until its first child is tapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionSceneScript : MonoBehaviour {
	
	public AudioClip sound_touch;
	private int totalLevels = 20;
	private RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	private int unlockedLevels ;
	private int selectedLevel;
	/// <summary>
	/// True while the locked dialogue is open; Update checks it to ignore picture and back-button
	/// taps.
	/// </summary>
	private bool IsShowLevelLockDialogue=false;
	void Start () {
		// A missing or zero value is raised to 1, so the first level is always playable.
		if(PlayerPrefs.GetInt("levels",0)==0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		
		unlockedLevels=PlayerPrefs.GetInt("levels");
	
	LevelLockDisplay(unlockedLevels);
	}
	
	
	void Update () {

		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			for(int i=0;i<LevelPictures.Length;i++){
			// The index of the matching entry in LevelPictures becomes the picture index checked
			// against the unlocked count.
			if(hit.collider.gameObject==LevelPictures[i].gameObject &&!IsShowLevelLockDialogue){
					CheckLevelLocked(i);
			}
			
			}
			// The dialogue's first child acts as its close control: it hides that child and the
			// dialogue, then clears the flag.
			if(hit.collider.gameObject==levelLockedDialogue.transform.GetChild(0).gameObject){
				Debug.Log("dissappear");
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				IsShowLevelLockDialogue=false;
				
				levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);
				levelLockedDialogue.SetActive(false);
			}
			
			
			if(hit.collider.gameObject==Backbutton && !IsShowLevelLockDialogue){
			GetComponent<AudioSource>().PlayOneShot(sound_touch);
				Application.LoadLevel(Application.loadedLevel-1);
			}
			
			
		}
			
	
	}
	public void sound_click(){
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
	public void CheckLevelLocked(int pictureIndex)
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// unlockedLevels is a count, so with 3 unlocked, indices 0 to 2 load and index 3 opens the
		// dialogue.
		if(pictureIndex< unlockedLevels)
		{
			// Writes the "levels" value set in Start to disk before the scene changes.
			PlayerPrefs.Save();
				loading.SetActive(true);
				// Picture index 0 is Level1, which is build scene 3.
				Application.LoadLevel(pictureIndex+3);
			
		}
		else
		{
			levelLockedDialogue.SetActive(true);
			IsShowLevelLockDialogue=true;
			levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(true);			
		}
	}
	
	public void LevelLockDisplay(int unlocked)
	{
		// Only locks from index unlocked onward are switched on; for example, with 3 unlocked,
		// Locks[3] to the end show and earlier ones keep their scene state.
		for(int i=unlocked;i<Locks.Length;i++){
			
			Locks[i].SetActive(true);
			
			
			
		}
		
		
	}
}
