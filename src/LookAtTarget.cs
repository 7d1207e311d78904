using UnityEngine;

/// <summary>
/// This script makes the object it's attached to 'look' at the specified target.
/// </summary>

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
	public int level;
	public Transform target;
	// The transforms that the SetTar and SetTar6 messages point the target at.
	public Transform setTar, setTar6;
	public float speed = 8f;
	Transform mTrans;

	void Start () { mTrans = transform; }

	void SetTar () { target = setTar; }

	void SetTar6 () { target = setTar6; }

	void LateUpdate ()
	{
		if (target != null)
		{
			Vector3 dir = target.position - mTrans.position;
			float mag = dir.magnitude;


			// A zero-length direction cannot produce a rotation, so the object holds its rotation
			// when it is on top of its target.
			if (mag > 0.001f)
			{
				Quaternion targetRot = Quaternion.LookRotation(dir);
				// The blend factor is speed times frame time, clamped to 1. At speed 8 and a 0.016
				// s frame, each frame covers 12.8% of the remaining angle.
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, targetRot, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
