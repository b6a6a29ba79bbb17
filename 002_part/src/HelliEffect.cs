/*
 * At Start it caches every component on the object except itself. Each Return key press then
 * disables every cached MonoBehaviour and logs its name.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour {
	public List<Component> components;
	// Use this for initialization
	void Start () {
		components = new List<Component>();
		foreach (Component c in gameObject.GetComponents<Component>()) {
			if(c != this)
			{
				components.Add(c);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("return")) {

		
            foreach (Component component in components)
			{
				// The Transform is matched by its exact type and is only logged, so it is never
				// disabled.
				if(component.GetType() == typeof(Transform))
				{
					Debug.Log("Transform is here");
				}else if(component is MonoBehaviour){

                    var comp = component as MonoBehaviour;
                    comp.enabled = false;
                   

					Debug.Log(comp.GetComponent<MonoBehaviour>().name);
				}
			}
		}
	
	}
}
