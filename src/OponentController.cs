/*
 * Holds a rival's checkpoint count, which CheckPointsStats compares with LevelsData.checkPoints.
 */
using UnityEngine;

public class OponentController : MonoBehaviour
{
	public int CheckPoint_Collected;
}
