/*
 * Holds a list that starts with one name. AddInlist appends five more strings, suffixed 0 to 4.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript  {

   public ArrayList arrayList;
   
    public NewBehaviourScript(string name)
    {
        arrayList = new ArrayList();

        arrayList.Add(name);
    }
    public void AddInlist()
    {
        for (int i = 0; i < 5; i++)
        {
            arrayList.Add("drarefen" + i);
        }
    }
}
