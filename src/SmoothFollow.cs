/*
 * Keeps nine camera presets, and SetCameraAngle, given 1 to 9, copies one of them into height and
 * distance.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	// Nine preset views, by angle - 1.
	public float[] heights = new float[9];
	public float[] distances = new float[9];
	public float height;
	public float distance;

	public void SetCameraAngle(int angle)
	{
		height = heights[angle - 1];
		distance = distances[angle - 1];
	}
}
