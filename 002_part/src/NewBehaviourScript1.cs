/*
 * Creates a NewBehaviourScript from a fixed string at Start and, on the frame the Return key goes
 * down, logs element 0 of its arrayList once per press.
 */
using UnityEngine;
using System.Collections;


public class NewBehaviourScript1 : MonoBehaviour
{
    public   NewBehaviourScript newBeh;
    int m;
	// Use this for initialization
	void Start ()
    {
        newBeh=new NewBehaviourScript("Alex And Sam in love"); 
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown("return"))
        {
            Debug.Log(newBeh.arrayList[0]);
        }
	}
    void GetList(ArrayList arraylist)
    {
        for (int a=0;a<m;a++)
        {
            Debug.Log(arraylist[a].ToString());
        }
    
    }
}
