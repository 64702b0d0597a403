/*
 * Holds the player's checkpoint count, which CheckPointsStats compares with
 * LevelsData.checkPoints.
 */
using UnityEngine;

public class CarControllerGeneric : MonoBehaviour
{
	public int checkPoint_Collected;
}
