/*
 * Shows words one at a time in a TextMesh every 0.1 s with a typewriter sound, each run of the
 * coroutine starting the next. Two seconds after the last word, it hides the text object.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour {

	public TextMesh TM;
	
	string[] Message;
	
	int counter=0;
	
	public AudioClip typeWriterSound;
	
	string mission2="Criminal is Breaking Out his Gang Members";
	
	void Start ()
	{
		Message=new string[]{"Criminal","is","Breaking","Out","his","Gang","Members "};
		StartCoroutine("WriteText");
	}

	void Update ()
	{
		
	}
	IEnumerator WriteText()
	{
		yield return new WaitForSeconds(0.1f);
		if(counter<Message.Length)
		{
			// Each word replaces the previous text instead of being appended.
			TM.text=Message[counter];
			counter+=1;
			GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
			Debug.Log ("writing text");
			StartCoroutine("WriteText");
		}
		else
		{	
			yield return new WaitForSeconds(2.0f);
			StopCoroutine("WriteText");
			TM.gameObject.SetActive(false);
		}
	}
}
