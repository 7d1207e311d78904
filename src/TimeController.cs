using UnityEngine;

// LevelStart enables this on the main camera when a level's intro ends.
public class TimeController : MonoBehaviour {
}
