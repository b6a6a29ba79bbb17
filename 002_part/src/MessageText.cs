/*
 * Writes the seven words of Message into TM one by one, 0.1 s apart, each with the typewriter
 * sound. Two seconds after the last word, it hides TM's object.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour 
{

    public TextMesh TM;
    string[] Message;
    string mission2 = "Criminal is Breaking Out his Gang Members";
    int counter;
    public AudioClip typeWriterSound;

	// Use this for initialization
	void Start () 
    {
        // The final entry ends with a space.
        Message = new string[7] {"Criminal", "is", "Breaking", "Out", "his", "Gang", "Members "  };
        StartCoroutine("WriteText");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


    IEnumerator WriteText()
    {
       
            yield return new WaitForSeconds(0.1f);
            // counter is a field, so it is shared across the chain of coroutine calls.
            if (counter < Message.Length)
            {
                TM.text = Message[counter];
               
                counter++;
                GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
                Debug.Log("writing text");
                // Each pass starts a new copy of itself rather than looping, so each word is its
                // own coroutine.
                StartCoroutine("WriteText");
            }
            else
            {
                yield return new WaitForSeconds(2f);
                StopCoroutine("WriteText");
               
                TM.gameObject.SetActive(false);
            }
        
    }
}
