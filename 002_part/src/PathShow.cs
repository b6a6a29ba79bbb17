/*
 * Draws editor gizmo lines joining this object's descendant transforms in hierarchy order,
 * skipping its own transform at index 0.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	 
	public Transform[] AllPaths ;
	public Color Cgizmoz;
	void  OnDrawGizmos () {
		AllPaths = transform.GetComponentsInChildren<Transform>();
		for(int i=0; i < AllPaths.Length; i++)
		{
			if((i > 1) && (AllPaths[i] != transform))
			{
				Gizmos.DrawLine(AllPaths[i-1].position, AllPaths[i].position);
			}
		}
		
	}
}
