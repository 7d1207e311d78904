using UnityEngine;

// Drives a car forward.
public class CharterScript1 : MonoBehaviour {

	public float speed = 5f;

	void Update () {
		transform.position += Vector3.forward * speed * Time.deltaTime;
	}
}
