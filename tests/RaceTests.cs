/*
 * Each test builds a race with Scenes.Race and drives it with PlayerLoop steps of 0.02 s, so 50
 * steps are one second. It then asserts what the HUD and GameplayScript leave on the car, camera,
 * audio, timer, stars, state and UserPrefs. xUnit makes a new instance per test, so SceneTest's
 * constructor resets the scene and the static UserPrefs before each one. Parallel runs are off
 * because all tests share the static scene, time, input and progress.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using Type = LevelsData.LevelType;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads a new scene on fresh progress: level 2 of 2 open, button steering.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerLoop.Clear();
		UserPrefs.currentEpisode = 1;
		UserPrefs.currentLevel = 2;
		UserPrefs.unlockLevelsArrays = new[] { 2 };
		UserPrefs.starsAgainstLevel = new int[10];
		UserPrefs.accelerometerFactor = 2f;
	}

	/// <summary>
	/// Instance would add a GameManager in MENU if the scene had none, so a missing manager reads
	/// as MENU.
	/// </summary>
	protected static GameManager.GameState State => SingeltonBase<GameManager>.Instance.GetCurrentGameState();

	protected static string Stars(HUDMenuEventListner hud) => $"{hud.Star1Filled.activeSelf}{hud.Star2Filled.activeSelf}{hud.Star3Filled.activeSelf}";
}

public class RaceTests : SceneTest
{
	HUDMenuEventListner hud;
	VehicleParent Car => hud.GPS.playerCar.GetComponent<VehicleParent>();
	static AudioSource Music => GameObject.Find("SoundManager").GetComponent<AudioSource>();

	void Race(Type type) => hud = Scenes.Race(type);

	[Fact]
	public void RaceStartSetsTimerMusicHudAndClearsControls()
	{
		HUDMenuEventListner.isAccel = HUDMenuEventListner.isLeft = true;
		UserPrefs.currentLevel = 3;
		Race(Type.CheckPointMode);
		// Level 3 has 80 s in Constants.timePerLevel, and after Race's one step the label is
		// expected to show 79.
		Assert.Equal("79", hud.timerLabel.text);
		Assert.Equal(0.5f, Music.volume);
		Assert.Same(hud.gameObject, SingeltonBase<SubMenusManager>.Instance.hud);
		Assert.False(HUDMenuEventListner.isAccel || HUDMenuEventListner.isLeft);
	}

	[Fact]
	public void PedalsReachTheCarAndMusicFollowsAccelerate()
	{
		Race(Type.EndurnaceMode);
		hud.onPressAccelerateForward(true);
		hud.onPressAccelerateBack(true);
		hud.onPressBrake(true);
		PlayerLoop.Run(1);
		Assert.Equal((1f, 0f, 1f), (Car.accelInput, Car.brakeInput, Car.ebrakeInput));
		// Compared to five decimals because the volume is a float: 0.5 at the start and 0.4 while
		// accelerating.
		Assert.Equal(0.4, Music.volume, 5);
		hud.onReleaseAccelerateForward();
		PlayerLoop.Run(1);
		// Back is still held, so releasing forward is expected to leave braking at 1.
		Assert.Equal((0f, 1f), (Car.accelInput, Car.brakeInput));
		Assert.Equal(0.5, Music.volume, 5);
		hud.onReleaseAccelerateBack();
		hud.onReleaseBrake();
		Assert.Equal((0f, 0f), (Car.brakeInput, Car.ebrakeInput));
		// This Destroy runs OnDestroy at once, so the restored volume can be checked on the next
		// line.
		UnityEngine.Object.Destroy(hud.gameObject);
		Assert.Equal(1f, Music.volume);
	}

	[Fact]
	public void SteeringByButtonsTiltAndWheel()
	{
		Race(Type.EndurnaceMode);
		hud.onPressTurnLeft(true);
		PlayerLoop.Run(10);
		// Ten steps of holding left are expected to give -0.1, which is 0.01 per step.
		Assert.Equal(-0.1, Car.steerInput, 4);
		hud.onReleaseTurnLeft();
		Assert.Equal(0f, Car.steerInput);
		UserPrefs.accelerometerFactor = 1f;
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		PlayerLoop.Run(1);
		Assert.Equal(0.75f, Car.steerInput);
		// Factor 0 is the wheel, and a 45 drag is half of SteeringWheel's default maxAngle of 90.
		UserPrefs.accelerometerFactor = 0f;
		hud.SV.gameObject.SendMessage("OnDrag", new Vector2(45f, 0f));
		PlayerLoop.Run(1);
		Assert.Equal(0.5f, Car.steerInput);
		hud.SV.gameObject.SendMessage("OnPress", false);
		PlayerLoop.Run(1);
		Assert.Equal(0f, Car.steerInput);
	}

	[Fact]
	public void BoostDrainsSpeedsUpAndRefills()
	{
		Race(Type.EndurnaceMode);
		hud.onPressBoost(true);
		// Two seconds of boost are expected to halve the fill, from 1 to 0.5, and to give the car
		// a forward velocity of 25.
		PlayerLoop.Run(100);
		Assert.Equal(0.5, hud.boostSprite.fillAmount, 3);
		Assert.True(Car.boostButton && Camera.main.GetComponent<MotionBlur>().enabled);
		Assert.Equal(25f, hud.GPS.playerCar.GetComponent<Rigidbody>().velocity.z, 3);
		// Another 2.2 s, longer than the first 2 s that used half the fill, is expected to turn
		// boost and blur off.
		PlayerLoop.Run(110);
		Assert.False(Car.boostButton || Camera.main.GetComponent<MotionBlur>().enabled);
		float empty = hud.boostSprite.fillAmount;
		PlayerLoop.Run(10);
		Assert.Equal(empty + 0.005, hud.boostSprite.fillAmount, 4);
		hud.onPressAccelerateForward(true);
		hud.onPressBoost(true);
		PlayerLoop.Run(1);
		hud.onReleaseBoost();
		Assert.False(Car.boostButton || Camera.main.GetComponent<MotionBlur>().enabled);
		Assert.Equal(1f, Car.accelInput);
		PlayerLoop.Run(1);
		Assert.Equal(1f, Car.accelInput);
	}

	[Fact]
	public void AirControlMovesTheCarOnlyWhileAllowed()
	{
		Race(Type.EndurnaceMode);
		Transform car = hud.GPS.playerCar.transform;
		hud.OnPressUp();
		PlayerLoop.Run(1);
		Assert.Equal(0f, car.position.y);
		hud.OnReleaseUp();
		hud.GPS.airControlCheck = true;
		foreach ((Action press, Action release, float x, float y) in new (Action, Action, float, float)[] {
			(hud.OnPressUp, hud.OnReleaseUp, 0f, 0.6f), (hud.OnPressDown, hud.OnReleaseDown, 0f, -0.6f),
			(hud.OnPressLeft, hud.OnReleaseLeft, -0.6f, 0f), (hud.OnPressRight, hud.OnReleaseRight, 0.6f, 0f) })
		{
			car.position = Vector3.zero;
			press();
			PlayerLoop.Run(1);
			release();
			Assert.Equal(x, car.position.x, 4);
			Assert.Equal(y, car.position.y, 4);
		}
	}

	[Fact]
	public void CheckpointRaceCountsDownAndEnds()
	{
		Race(Type.CheckPointMode);
		// 1500 steps plus Race's one make 30.02 s of level 2's 70 s, which leaves 39.98, shown as
		// "39".
		PlayerLoop.Run(1500);
		Assert.Equal("39", hud.timerLabel.text);
		Assert.Equal("TrueTrueFalse", Stars(hud));
		hud.GPS.playerCar.GetComponent<CarControllerGeneric>().checkPoint_Collected = 5;
		PlayerLoop.Run(1);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		// levelCompleted stores 2 stars at index 1 because 2 beats the stored 0. It opens level 3
		// because level 2 was the last open level and 2 < 10.
		Assert.Equal((2, 3), (UserPrefs.starsAgainstLevel[1], UserPrefs.unlockLevelsArrays[0]));

		PlayerLoop.Clear();
		Race(Type.CheckPointMode);
		PlayerLoop.Run(3500);
		Assert.Equal(GameManager.GameState.LEVELFAILED, State);
		Assert.Equal("0", hud.timerLabel.text);

		PlayerLoop.Clear();
		UserPrefs.currentLevel = 1;
		Race(Type.CheckPointMode);
		PlayerLoop.Run(3500);
		// Level 1 is expected to stay in GAMEPLAY through 70 s, although its entry in timePerLevel
		// is 60 s.
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
	}

	[Fact]
	public void CrownRaceCompletesWhenAllowedAndFailsAtTimeOut()
	{
		Race(Type.CrownMode);
		// 2500 steps leave about 20 of the 70 s, and one star is expected.
		PlayerLoop.Run(2500);
		Assert.Equal("TrueFalseFalse", Stars(hud));
		hud.GPS.GamePlayStatus = GameplayScript.GameStatus.CanBeCompleted;
		PlayerLoop.Run(1);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.Equal(1, UserPrefs.starsAgainstLevel[1]);

		PlayerLoop.Clear();
		Race(Type.CrownMode);
		PlayerLoop.Run(3500);
		Assert.Equal(GameManager.GameState.LEVELFAILED, State);
	}

	[Fact]
	public void StuntRaceShowsScoresAndJudgesAtTimeOut()
	{
		Race(Type.StuntMode);
		hud.updateTotalScore(1500);
		hud.update_Stunt_Score("Flip +1500");
		hud.runDisableStuntScore();
		Assert.Equal(("1500", "Flip +1500"), (hud.totalScore.text, hud.stunt_Score_text.text));
		// The stunt text is expected to hide after 150 steps, which is 3 s, and not on step 149.
		PlayerLoop.Run(149);
		Assert.True(hud.stunt_Score_text.gameObject.activeSelf);
		PlayerLoop.Run(1);
		Assert.False(hud.stunt_Score_text.gameObject.activeSelf);
		Assert.Equal("TrueTrueFalse", Stars(hud));
		// StuntsStats needs the total to be strictly above every rival's score: 1500 beats 1499
		// and rival 1's 0.
		hud.GPS.levelData.Rivals[0].GetComponent<CarController>().score = 1499;
		PlayerLoop.Run(3500);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);

		PlayerLoop.Clear();
		Race(Type.StuntMode);
		hud.GPS.levelData.Rivals[1].GetComponent<CarController>().score = 1;
		PlayerLoop.Run(3500);
		Assert.Equal(GameManager.GameState.LEVELFAILED, State);
	}

	[Fact]
	public void EnduranceRaceHidesTheTimer()
	{
		Race(Type.EndurnaceMode);
		Assert.False(hud.timmer.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndButtonsWaitForGameplay()
	{
		Race(Type.EndurnaceMode);
		hud.onClickPauseButton();
		// Pausing also plays the click clip through GameManager.ChangeState(SoundState,
		// GameState), so that clip is the first one recorded.
		Assert.Equal((0f, GameManager.GameState.PAUSED), (Time.timeScale, State));
		GameManager manager = SingeltonBase<GameManager>.Instance;
		Assert.Equal(manager.sounds[0], manager.GetComponent<AudioSource>().playedClips[0]);
		// Time runs again but the state stays PAUSED, so presses and the camera button are
		// expected to do nothing, and SmoothFollow.height keeps its default 0.
		Time.timeScale = 1f;
		hud.onPressAccelerateForward(true);
		hud.onPressTurnLeft(true);
		hud.onClickCameraButton();
		PlayerLoop.Run(1);
		Assert.Equal((0f, 0f), (Car.accelInput, Car.steerInput));
		Assert.Equal(0f, Camera.main.GetComponent<SmoothFollow>().height);
	}

	[Fact]
	public void CameraButtonCyclesAnglesAndSettingsButtonsChangeTheCamera()
	{
		Race(Type.EndurnaceMode);
		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		for (int click = 2; click <= 10; click++)
		{
			hud.onClickCameraButton();
			// Click k is expected to pick angle k, which is height k + 1 from Race's presets, and
			// the tenth click to wrap to angle 1, height 2.
			Assert.Equal(click > 9 ? 2f : click + 1f, follow.height);
		}
		string labels = "";
		foreach (string button in new[] { "HPlus", "DPlus", "FPlus", "FOVPlus", "HMinus", "HMinus" })
		{
			// Each trigger goes to both methods, and one change per name is expected: height 3 + 1
			// - 1 - 1 = 2, distance 6 + 1, far plane 1000 + 10 and field of view 60 + 1.
			UIEventTrigger.current = new GameObject(button).AddComponent<UIEventTrigger>();
			hud.increaseCamSettings();
			hud.decreaseCamSettings();
		}
		foreach (string label in new[] { "HText", "DText", "FText", "FOVText" })
			labels += GameObject.Find(label).GetComponent<UILabel>().text + ";";
		Assert.Equal("Height : 2;Distance : 7;Far : 1010;FOV : 61;", labels);
		Assert.Equal(7f, Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance);
	}

	[Fact]
	public void RespawnAndIndicators()
	{
		Race(Type.EndurnaceMode);
		hud.GPS.playerCar.transform.position = new Vector3(5f, 5f, 5f);
		hud.GPS.playerCar.GetComponent<Rigidbody>().velocity = new Vector3(1f, 1f, 1f);
		HUDMenuEventListner.boostIndicator = HUDMenuEventListner.respawnIndicator = true;
		PlayerLoop.Run(1);
		Assert.True(hud.boostArrowIndicator.activeSelf && hud.boostBtn.GetComponent<TweenScale>().enabled);
		Assert.True(hud.respawnArrowIndicator.activeSelf && hud.leftRespawnBtn.GetComponent<TweenScale>().enabled);
		hud.onPressRespawn(true);
		// The car is expected at Race's respawn point with no velocity, which is what
		// GameplayScript.Respawn sets.
		Assert.Equal(new Vector3(0f, 1f, 0f), hud.GPS.playerCar.transform.position);
		Assert.Equal(Vector3.zero, hud.GPS.playerCar.GetComponent<Rigidbody>().velocity);
		hud.onPressBoost(true);
		PlayerLoop.Run(1);
		Assert.False(hud.boostArrowIndicator.activeSelf || hud.respawnArrowIndicator.activeSelf);
	}

	[Fact]
	public void TutorialShowsAfterDelayStopsTimeAndResumes()
	{
		Race(Type.EndurnaceMode);
		hud.ShowTutorial("Hold to boost", 1f);
		// Race's step left Time.time at 0.02, so 49 steps reach 1.00 and the 50th reaches 1.02,
		// one second after the call.
		PlayerLoop.Run(49);
		Assert.False(hud.tutorialPanel.activeSelf);
		PlayerLoop.Run(1);
		Assert.True(hud.tutorialPanel.activeSelf);
		Assert.Equal("Hold to boost", hud.tutorialPanel.transform.FindChild("tutorialLabel").GetComponent<UILabel>().text);
		Assert.Equal((0f, false), (Time.timeScale, Music.isPlaying));
		hud.cameras.camOffCheck = true;
		hud.disablePanel(hud.tutorialPanel);
		Assert.Equal((1f, false, false), (Time.timeScale, hud.tutorialPanel.activeSelf, hud.cameras.camOffCheck));
		Time.timeScale = 0f;
		float left = hud.GetRemainingTime();
		hud.AddTime(10f);
		// AddTime is expected to restart stopped time as well and to add 10 s to the time that is
		// left.
		Assert.Equal((1f, left + 10f), (Time.timeScale, hud.GetRemainingTime()));
	}
}
