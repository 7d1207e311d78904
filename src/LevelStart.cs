/*
 * Plays a scripted intro when a level scene starts, chosen by build index, then hands control to
 * play. Start resets DetectEnemyNum.hasEscaped, shows the skip button and starts one coroutine by
 * name: 3 and 10 share levelStart, 11 uses levelStart9, and other indices start none. Each
 * coroutine times animation cross-fades, AudioSource toggles and camera retargeting on the ene
 * fields. After levelStartTime it runs the shared ending. Coroutines are started by string so that
 * Update can stop them by the same strings when Skip is tapped, then apply that ending at once.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	/// <summary>
	/// Activated by the shared ending or by a skip.
	/// </summary>
	public GameObject Md;

	/// <summary>
	/// Only ene1 to ene4 are used by these coroutines, and each intro gives them different roles.
	/// </summary>
	public GameObject ene1;
	public GameObject ene2;
	public GameObject ene3;
	public GameObject ene4;
	public GameObject ene5;
	public GameObject ene6;
	public GameObject ene7;
	public GameObject ene8;
	public GameObject ene9;
	public GameObject ene10;
	public GameObject ene11;
	public GameObject ene12;

	public GameObject original;
    public GameObject fake;

	public GameObject skipbtn;

	private AudioSource audio;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;

	/// <summary>
	/// Seconds each intro waits after its scripted beats before the shared ending, so intro length
	/// is the beat delays plus this value.
	/// </summary>
	public float levelStartTime;
	private bool check;
	public int level;
    public Camera Cam;
    private RaycastHit hit;
	// Use this for initialization
	void Start () {

		// Static fields outlive scene loads, so the flag is cleared here to keep a value from an
		// earlier scene out of this one.
		DetectEnemyNum.hasEscaped = false;
		
		audio = GetComponent<AudioSource>();
		check = false;
		
		skipbtn.SetActive(true);
		
		// The build index picks the intro; for example, index 5 starts levelStart3, and index 2 or
		// 13 starts nothing.
		if (Application.loadedLevel == 3 || Application.loadedLevel == 10)
			StartCoroutine("levelStart");
		
		if (Application.loadedLevel == 4)
			
			
			
			StartCoroutine("levelStart2");

		if (Application.loadedLevel == 5)
			StartCoroutine("levelStart3");
		
		if (Application.loadedLevel == 6)
			StartCoroutine("levelStart4");
		
		if (Application.loadedLevel == 7)
			StartCoroutine("levelStart5");
		
		if (Application.loadedLevel == 8)
			StartCoroutine("levelStart6");
		
		if (Application.loadedLevel == 9)
			StartCoroutine("levelStart7");
		
		if (Application.loadedLevel == 11)
			StartCoroutine("levelStart9");

		if (Application.loadedLevel == 12)
			StartCoroutine("levelStart10");
	}

    void Update()
    {
        Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
        // Only an object named "Skip" counts; the name is read only after the raycast has filled
        // hit.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.gameObject.name == "Skip")
        {
            // Skipping must leave the scene in the same state each intro ends in: skip hidden, Md
            // active, fake hidden, the camera sent SetTar, and TimeController enabled.
            skipbtn.SetActive(false);
            Md.SetActive(true);
            fake.SetActive(false);
            // SendMessageUpwards calls SetTar on the camera object and its parents; a LookAtTarget
            // there then turns toward setTar.
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
            GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
            // StopCoroutine by string only halts coroutines started with the same string, as Start
            // does; names that are not running are unaffected.
            StopCoroutine("levelStart");
            StopCoroutine("levelStart2");
            StopCoroutine("levelStart3");
            StopCoroutine("levelStart4");
            StopCoroutine("levelStart5");
            StopCoroutine("levelStart6");
            StopCoroutine("levelStart7");
            StopCoroutine("levelStart9");
            StopCoroutine("levelStart10");
        }
    }

	/// <summary>
	/// Every intro ends the same way: after levelStartTime it hides the skip button and fake,
	/// retargets the camera, shows Md, and enables TimeController. A skip does all of it at once.
	/// </summary>
	IEnumerator levelStart()
	{
		// With no scripted beats, this intro lasts exactly levelStartTime.
		yield return new WaitForSeconds(levelStartTime);
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	IEnumerator levelStart2()
	{
		yield return new WaitForSeconds(4.5f);
		// Sends the camera to setTar6 while ene1 is stilled: its sound, the tyrerotate scripts on
		// children 1 to 4 and CharterScript1 are turned off.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar6");
		
		ene1.GetComponent<AudioSource>().enabled = false;
		ene1.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
		ene1.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
		ene1.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
		ene1.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;
		ene1.GetComponent<CharterScript1>().enabled = false;
		
		// ene2 and ene3 appear only after the 4.5 s beat, so the ending comes at 4.5 s plus
		// levelStartTime.
		ene2.SetActive(true);
		ene3.SetActive(true);
		
		yield return new WaitForSeconds(levelStartTime);
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}

	IEnumerator levelStart3()
	{
		// Beats: ene1 reacts at 0.3 s, idles at 0.8 s and dies at 1.3 s, when ene2 also goes idle
		// with gunparticles6 and its sound off.
		yield return new WaitForSeconds(0.3f);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene1.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("death");
		// ene1's AudioSource is on only from its death until the ending turns it off again.
		ene1.GetComponent<AudioSource>().enabled = true;
		
		ene2.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<gunparticles6>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(levelStartTime);
		ene1.GetComponent<AudioSource>().enabled = false;
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	IEnumerator levelStart4()
	{
		
		// Two punch exchanges: ene2 punches ene1 at 1.5 s and ene1 dies. The camera moves to
		// setTar6 at 2.0 s. Then ene4 punches ene3 at 2.5 s and 4.0 s, and ene3 dies at 4.0 s. All
		// idle by 4.5 s, and the ending comes at 4.5 s plus levelStartTime.
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		// AudioSources are switched off between beats and back on at the beat whose sound belongs
		// to that actor.
		ene1.GetComponent<AudioSource>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.5f);

		ene2.GetComponent<AudioSource>().enabled = true;
		ene2.GetComponent<Animation>().CrossFade("punch");
		ene1.GetComponent<Animation>().CrossFade("death");
		ene1.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		ene2.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<AudioSource>().enabled = false;

		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar6");

		yield return new WaitForSeconds(0.5f);
		ene4.GetComponent<AudioSource>().enabled = true;
		ene4.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.5f);
		ene3.GetComponent<AudioSource>().enabled = true;
		ene3.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene3.GetComponent<Animation>().CrossFade("idle");
		ene3.GetComponent<AudioSource>().enabled = false;
		ene4.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		ene4.GetComponent<AudioSource>().enabled = true;
		ene4.GetComponent<Animation>().CrossFade("punch");
		ene3.GetComponent<Animation>().CrossFade("death");
		ene3.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		ene4.GetComponent<Animation>().CrossFade("idle");
		ene4.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(levelStartTime);
		ene3.GetComponent<AudioSource>().enabled = false;
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	/// <summary>
	/// Runs the same beats as levelStart7: ene2 punches ene1 at 1.5 s and returns to idle at 2.0 s,
	/// so the ending comes at 2.0 s plus levelStartTime.
	/// </summary>
	IEnumerator levelStart5()
	{
		
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene1.GetComponent<AudioSource>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		
		ene2.GetComponent<AudioSource>().enabled = true;
		ene2.GetComponent<Animation>().CrossFade("punch");
		ene1.GetComponent<Animation>().CrossFade("death");
		ene1.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		ene2.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<AudioSource>().enabled = false;

		yield return new WaitForSeconds(levelStartTime);
		// ene1's sound, enabled at its death, is turned off before control passes to play.
		ene1.GetComponent<AudioSource>().enabled = false;
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	
	IEnumerator levelStart6()
	{
		// At 2 s ene1 dies and ene2 stops firing, with gunparticles4 and its sound off, and idles.
		yield return new WaitForSeconds(2f);
		ene1.GetComponent<Animation>().CrossFade("death");
		ene1.GetComponent<AudioSource>().enabled = true;
		ene2.GetComponent<gunparticles4>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		ene2.GetComponent<Animation>().CrossFade("idle");
		
		yield return new WaitForSeconds(levelStartTime);
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	/// <summary>
	/// Beat for beat the same as levelStart5.
	/// </summary>
	IEnumerator levelStart7()
	{
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene1.GetComponent<AudioSource>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		
		ene2.GetComponent<AudioSource>().enabled = true;
		ene2.GetComponent<Animation>().CrossFade("punch");
		ene1.GetComponent<Animation>().CrossFade("death");
		ene1.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		ene2.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(levelStartTime);
		ene1.GetComponent<AudioSource>().enabled = false;
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	IEnumerator levelStart9()
	{

		// The first beat matches levelStart6 at 1.5 s. Then the camera moves to setTar6 and ene4
		// starts attack2 with gunparticles2 on.
		yield return new WaitForSeconds(1.5f);
		ene1.GetComponent<Animation>().CrossFade("death");
		ene1.GetComponent<AudioSource>().enabled = true;
		ene2.GetComponent<gunparticles4>().enabled = false;
		ene2.GetComponent<AudioSource>().enabled = false;
		ene2.GetComponent<Animation>().CrossFade("idle");
		
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar6");
		ene4.GetComponent<gunparticles2>().enabled = true;
		ene4.GetComponent<Animation>().CrossFade("attack2");
		
		yield return new WaitForSeconds(1.5f);
		// At 3.0 s ene3 dies and ene4 stops firing, so the ending comes at 3.0 s plus
		// levelStartTime.
		ene3.GetComponent<Animation>().CrossFade("death");
		ene3.GetComponent<AudioSource>().enabled = true;
		ene4.GetComponent<gunparticles2>().enabled = false;
		ene4.GetComponent<Animation>().CrossFade("idle");
		ene4.GetComponent<AudioSource>().enabled = false;
		
		yield return new WaitForSeconds(levelStartTime);
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
	
	IEnumerator levelStart10()
	{
		// ene1 is activated at 3 s, and the ending follows levelStartTime later.
		yield return new WaitForSeconds(3f);
		ene1.SetActive(true);
		yield return new WaitForSeconds(levelStartTime);
		skipbtn.SetActive(false);
        fake.SetActive(false);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
}
