/*
 * Holds only camOffCheck, which the tutorial test expects disablePanel to clear.
 */
using UnityEngine;

public class CameraAnimation1 : MonoBehaviour
{
	public bool camOffCheck;
}
