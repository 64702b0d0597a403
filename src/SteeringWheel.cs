using UnityEngine;

/// <summary>
/// The on-screen wheel: dragging turns it up to maxAngle either way, and it springs back to the
/// centre when released.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
	public float maxAngle = 90f;
	float angle;

	void OnDrag(Vector2 delta)
	{
		angle = System.Math.Clamp(angle + delta.x, -maxAngle, maxAngle);
	}

	void OnPress(bool isPressed)
	{
		if (!isPressed)
		{
			angle = 0f;
		}
	}

	public float GetInput()
	{
		return angle / maxAngle;
	}
}
