using UnityEngine;
using System.Collections.Generic;

public class LevelsData : MonoBehaviour
{
	public enum LevelType { CheckPointMode, CrownMode, EndurnaceMode, StuntMode }
	public LevelType type;
	public List<GameObject> Rivals;
	public bool StuntsCheck;
	// How many checkpoints a car must collect to win a checkpoint race.
	public int checkPoints;
}
