using UnityEngine;

/// <summary>
/// This example script, when attached to an object, will make it smoothly face the specified target object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget2 : MonoBehaviour
{
	public Transform target;
    public int level;
	
	Transform mTrans;
	public float speed = 8f;

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
        
		if (target != null)
		{
			Vector3 relative = target.position - mTrans.position;
			float mag = relative.magnitude;

			// Skips a zero-length direction, which LookRotation cannot turn into a rotation.
			if (mag > 0.001f)
			{
				Quaternion rot = Quaternion.LookRotation(relative);
				// At speed 8 and 60 fps, t ≈ 0.13, so each frame covers about 13% of the remaining
				// angle. Frames longer than 0.125 s snap fully.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, rot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
