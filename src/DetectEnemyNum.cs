/*
 * A single static flag, hasEscaped, and no behaviour of its own.
 */
using UnityEngine;

public class DetectEnemyNum : MonoBehaviour {

	public static bool hasEscaped;
}
