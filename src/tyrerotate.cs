using UnityEngine;

// Turns a car's wheel about its axle.
public class tyrerotate : MonoBehaviour {

	public float speed = 360f;

	void Update () {
		transform.rotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.right);
	}
}
