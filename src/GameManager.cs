/*
 * Holds the current game state, which other scripts read and set. The two-argument ChangeState
 * first plays sounds[(int)sound] on this object's AudioSource, so each SoundState needs its clip
 * at its own index.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState { MENU, GAMEPLAY, PAUSED, LOCKEDLEVELUNLOCK, LEVELCOMPLETE, LEVELFAILED }
	public enum SoundState { BUTTONCLICKSOUND }
	// One clip per SoundState, in its order.
	public AudioClip[] sounds;
	GameState currentState;

	public GameState GetCurrentGameState()
	{
		return currentState;
	}

	public void ChangeState(GameState state)
	{
		currentState = state;
	}

	public void ChangeState(SoundState sound, GameState state)
	{
		GetComponent<AudioSource>().PlayOneShot(sounds[(int)sound]);
		ChangeState(state);
	}
}
