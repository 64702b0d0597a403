// Stand-ins for the store assets these scripts drive: the vehicle physics (VehicleParent,
// VehicleStats, StuntDetect), the Standard Assets car, the MotionBlur image effect and the
// VehicleCameraController rig. No physics or rendering: each keeps what it is given.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
	public float accelInput;
	public float brakeInput;
	public float ebrakeInput;
	public float steerInput;
	public bool boostButton;

	public void SetAccel(float f) { accelInput = f; }

	public void SetBrake(float f) { brakeInput = f; }

	public void SetEbrake(float f) { ebrakeInput = f; }

	public void SetSteer(float f) { steerInput = f; }

	public void SetBoost(bool b) { boostButton = b; }
}

public class VehicleStats : MonoBehaviour { }

public class StuntDetect : MonoBehaviour { }

public class MotionBlur : MonoBehaviour { }

public class VehicleCameraController : MonoBehaviour
{
	public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

	[System.Serializable]
	public class SmoothFollowSettings
	{
		public float height;
		public float distance;
	}
}

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public int score;
	}
}
