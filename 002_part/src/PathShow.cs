using UnityEngine;

public class PathShow : MonoBehaviour {
	 
	public Transform[] AllPaths ;
	public Color Cgizmoz;
	void  OnDrawGizmos () {
		AllPaths = transform.GetComponentsInChildren<Transform>();
		for(int i=0; i < AllPaths.Length; i++)
		{
			// Index 0 is this transform itself, so lines join each child to the one before it,
			// starting from the first child.
			if((i > 1) && (AllPaths[i] != transform))
			{
				int z = i-1;
				Gizmos.DrawLine(AllPaths[z].position, AllPaths[i].position);
			}
		}
		
	}
}
