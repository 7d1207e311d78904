using UnityEngine;

/// <summary>
/// This script makes the object it's attached to 'look' at the specified target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget2 : MonoBehaviour
{
	public int level;
	public Transform target;
	public float speed = 8f;
	Transform mTrans;

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
		if (target != null)
		{
			// This matches LookAtTarget: a zero-length direction keeps the current rotation.
			Vector3 dir = target.position - mTrans.position;
			float mag = dir.magnitude;


			if (mag > 0.001f)
			{
				Quaternion targetRot = Quaternion.LookRotation(dir);
				// With speed 8 and a 0.016 s frame, each frame turns 12.8% of the way toward the
				// target. Frames longer than 0.125 s snap straight to it.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, targetRot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
