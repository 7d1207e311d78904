using UnityEngine;

// A gun effect that the level intros switch off.
public class gunparticles6 : MonoBehaviour {
}
