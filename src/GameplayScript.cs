using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Runs one race: decides when it is won or lost and keeps the result in UserPrefs.
/// </summary>
public class GameplayScript : MonoBehaviour
{
	// Crown, stunt and endurance races keep None; a checkpoint race is set to CheckPoint.
	public enum GameStatus { None, CheckPoint, CanBeCompleted }
	public GameStatus GamePlayStatus;
	public bool airControlCheck;
	public LevelsData levelData;
	public HUDMenuEventListner hud;
	public GameObject playerCar;
	public Transform respawnPoint;

	// The HUD only lowers the stars, so each race starts at three.
	void Start()
	{
		UserPrefs.starsForCurrentLevel = 3;
		if (GamePlayStatus == GameStatus.CheckPoint)
		{
			hud.addAllOponent(levelData.Rivals);
		}
	}

	/// <summary>
	/// The first car to collect the level's checkpoints wins: the player completes, a rival fails.
	/// </summary>
	public void CheckPointsStats()
	{
		hud.update_Checkpoint(levelData.Rivals);
		hud.player_Score_Update();
		if (playerCar.GetComponent<CarControllerGeneric>().checkPoint_Collected >= levelData.checkPoints)
		{
			GamePlayStatus = GameStatus.CanBeCompleted;
			levelCompleted(0f);
		}
		else if (levelData.Rivals.Exists(r => r.GetComponent<OponentController>().CheckPoint_Collected >= levelData.checkPoints))
		{
			levelFailed(0f);
		}
	}

	public void StuntsStats()
	{
		if (levelData.Rivals.TrueForAll(r => hud.totolScore_Num > r.GetComponent<CarController>().score))
		{
			levelCompleted(0f);
		}
		else
		{
			levelFailed(0f);
		}
	}

	/// <summary>
	/// Keeps the stars when better than stored, and opens the next level when this one was the
	/// last open.
	/// </summary>
	public void levelCompleted(float delay)
	{
		int level = UserPrefs.currentLevel;
		if (UserPrefs.starsForCurrentLevel > UserPrefs.starsAgainstLevel[level - 1])
		{
			UserPrefs.starsAgainstLevel[level - 1] = UserPrefs.starsForCurrentLevel;
		}
		if (level == UserPrefs.unlockLevelsArrays[0] && level < UserPrefs.starsAgainstLevel.Length)
		{
			UserPrefs.unlockLevelsArrays[0]++;
		}
		StartCoroutine(ChangeStateAfter(delay, GameManager.GameState.LEVELCOMPLETE));
	}

	public void levelFailed(float delay)
	{
		StartCoroutine(ChangeStateAfter(delay, GameManager.GameState.LEVELFAILED));
	}

	// A delay of 0 changes the state within the call, so the HUD stops on this step.
	IEnumerator ChangeStateAfter(float delay, GameManager.GameState state)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		SingeltonBase<GameManager>.Instance.ChangeState(state);
	}

	public void Respawn()
	{
		playerCar.transform.position = respawnPoint.position;
		playerCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	public void disableAllAudio()
	{
		foreach (AudioSource audio in FindObjectsOfType<AudioSource>())
		{
			audio.Pause();
		}
	}
}
