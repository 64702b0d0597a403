/*
 * Runs the in-race HUD and turns on-screen, tilt and steering-wheel input into commands for the
 * player's VehicleParent. Start clears the static input flags, loads the level's time limit from
 * Constants by episode and level, halves the SoundManager's music and registers this HUD with
 * SubMenusManager. Each FixedUpdate finds the car tagged "Player2" if it has none yet, applies air
 * nudges, animates the boost and respawn hints, counts the timer down in GAMEPLAY, sets stars by
 * time or by score lead depending on the level type, and forwards the flags set by the UI press
 * and release callbacks to the vehicle. Other scripts push scores, checkpoint counts and tutorial
 * text in through the public update methods.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using System.Collections.Generic;
using System.Linq;
public class HUDMenuEventListner : MonoBehaviour
{
	public UISprite rpmSprite;
	public UISprite carHealthSprite;
	public UISprite boostSprite;
	public UILabel timerLabel;
	public UILabel flipScore;
	public UILabel[] totalScoreOponentArray;
	public GameplayScript GPS;
	[HideInInspector]
	public int totolScore_Num;
	public UILabel speedLabel;
	public UILabel gearLabel;
	public UILabel stuntLabel;
	public UILabel rpmlabel;
	private GameObject player1;
	public UILabel camheightLabel;
	public UILabel camDistanceLabel;
	public GameObject respawnBtn;
	public GameObject alertSprite;
	public GameObject leftRespawnBtn;
	public GameObject tutorialPanel;
	public GameObject boostBtn;
	/// <summary>
	/// Thresholds on remaining time divided by timePerLevel: below element 0 but at or above
	/// element 1 gives two stars, below element 1 gives one, and at or above element 0 the stars
	/// are left as they are.
	/// </summary>
	public float[] timeRatio;
	public float timePerLevel;
	public SteeringWheel SV;//SV - Steering Wheel
	/// <summary>
	/// These input flags are static so other scripts can read them, and static values outlive a
	/// scene reload, which is why Start clears every one.
	/// </summary>
	public static bool isReverse;
	public static bool isAccel;
	public static bool isLeft;
	public static bool isRight;
	public static bool isBrakePressed = false;
	public static bool isBoost;
	public GameObject[] OponentUI_Labels;
	public UILabel[] OponentUI_Number;
	public GameObject Player_UI_Label;
	public UILabel player_CheckPoint;
	public UILabel stunt_Score_text;
	public GameObject Score;
	public UILabel totalScore;
	public GameObject requiredScorePanel;
	public UILabel required_Score;
	public static bool isIgnoreTime;
	private GameObject car;
	public GameObject Star1Filled;
	public GameObject Star2Filled;
	public GameObject Star3Filled;
	//Touch Controls
	private bool isAirUp;
	/// <summary>
	/// Held air-control directions, set and cleared by the OnPress and OnRelease pairs; FixedUpdate
	/// applies only the first one held, checked in the order up, down, left, right.
	/// </summary>
	private bool isAirDown;
	private bool isAirLeft;
	private bool isAirRight;
	/// <summary>
	/// Moves by factor each fixed step while a steer button is held in button mode, and is zeroed
	/// on release.
	/// </summary>
	public static float steerPressedTime;
	public static float accelPressedTime;
	public static float brakePressedTime;
	/// <summary>
	/// Step added to the steer input each fixed step in button mode; at 0.01, going from centre to
	/// full lock takes 100 steps.
	/// </summary>
	float factor = 0.01f;
	/// <summary>
	/// Camera angle index, cycled from 1 to 9 by onClickCameraButton.
	/// </summary>
	int cameraPosition = 1;
	public static bool isReset;
	VehicleStats stats;
	VehicleParent vp;
	StuntDetect stunt;
	public float time = 0f;
	//Tutorial
	bool isStuntLabelShown = false;
	public static bool isTutorialShown = false;
	public static bool isSpringTutorialShown = false;
	bool isFirstTime = true;
	DeviceOrientation orientation;

	public static bool igonreStuntText = false;
	public static float ignoreStuntTextTime = 0f;
	public static bool boostIndicator;
	public static bool respawnIndicator;
	/// <summary>
	/// True from an accelerate press to its release while the music is cut by 20 percent; it gates
	/// the matching restore and tells onReleaseBoost that accelerate is still held.
	/// </summary>
	bool soundChanged;
	public GameObject boostArrowIndicator;
	public GameObject respawnArrowIndicator;
	AudioSource soundManagerAudio;
	float gravity = 9.81f;
	float movementForce = 50f;
	public GameObject steerPanel;
	public GameObject airPanel;
	[HideInInspector]
	public float startTime = 0f;
	public CameraAnimation1 cameras;
	public GameObject tutorial2;
	public GameObject tutorial3;
	public GameObject enemyBG;
	public GameObject timmer;
	void Start()
	{
		orientation = Input.deviceOrientation;
		isBrakePressed = false;
		isReverse = false;
		isAccel = false;
		isLeft = false;
		isRight = false;
		isBoost = false;
		steerPressedTime = 0f;
		accelPressedTime = 0f;
		brakePressedTime = 0f;
		isReset = false;
		rpmSprite.fillAmount = 0f;
		carHealthSprite.fillAmount = 1f;
		// Constants.timePerLevel is indexed from zero, while UserPrefs counts episodes and levels
		// from one, so both indexes are reduced by one.
		time = Constants.timePerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1];
		// Kept unchanged as the full limit, so the star ratios stay relative to the starting time
		// even after AddTime raises time.
		timePerLevel = Constants.timePerLevel[UserPrefs.currentEpisode - 1,UserPrefs.currentLevel - 1];
		timerLabel.text = ((int)time).ToString();
		igonreStuntText = true;
		isTutorialShown = false;
		ignoreStuntTextTime = Time.time;
		startTime = Time.time;
		boostIndicator = false;
		boostBtn.GetComponent<TweenScale>().enabled = false;
		boostArrowIndicator.SetActive(false);
		soundManagerAudio = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        // Halves the music for the race; OnDestroy doubles it again, so the two changes must stay
        // paired.
        soundManagerAudio.volume/=2;
        SingeltonBase<SubMenusManager>.Instance.SetHud(gameObject);
	}

    void OnDestroy()
    {
        // Unity's overloaded bool check skips the restore if the SoundManager object has already
        // been destroyed.
        if (soundManagerAudio)
        {
            soundManagerAudio.volume *= 2;
        }
    }

	void FixedUpdate()
	{
		// Any mouse or touch press in this step closes the tutorial panel.
		if (Input.GetMouseButtonDown(0))
		{
			hideTutorial();
		}
		// The car is looked up by tag each step until it exists; until then the method returns
		// early, so the timer, the stars and the input forwarding all wait for it.
		if (car == null)
		{
			car = GameObject.FindWithTag("Player2");
			if (car != null)
			{
				vp = car.GetComponent<VehicleParent>();
				stats = car.GetComponent<VehicleStats>();
				stunt = car.GetComponent<StuntDetect>();

			}
			if (car == null)
				return;
		}

		// Air control moves the transform directly in local space at 30 units per second, outside
		// the physics forces, and only one direction applies per step.
		if (GPS.airControlCheck) {
			if (isAirUp) {
				car.transform.Translate (0f, Time.deltaTime * 30, 0);
			} else if (isAirDown) {
				car.transform.Translate (0f, Time.deltaTime * -30, 0);
			} else if (isAirLeft) {
				car.transform.Translate (Time.deltaTime * -30, 0.0f, 0);
			} else if (isAirRight) {
				car.transform.Translate (Time.deltaTime * 30, 0.0f, 0);
			}
		}
		if (boostIndicator)
		{
			boostBtn.GetComponent<TweenScale>().enabled = true;
			if (!boostArrowIndicator.activeSelf)
			{
				boostArrowIndicator.SetActive(true);
			}
		}
		else if (!boostIndicator)
		{
			boostBtn.GetComponent<TweenScale>().enabled = false;
			boostArrowIndicator.SetActive(false);
		}
		if (respawnIndicator)
		{
			leftRespawnBtn.GetComponent<TweenScale>().enabled = true;
			if (!respawnArrowIndicator.activeSelf)
			{
				respawnArrowIndicator.SetActive(true);
			}
		}
		else
		{
			leftRespawnBtn.GetComponent<TweenScale>().enabled = false;
			respawnArrowIndicator.SetActive(false);
		}

		// The countdown and the star logic run only in GAMEPLAY, so pausing or any other state
		// freezes the time.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
		{
			time -= Time.deltaTime;

			// Checkpoint levels after the first are failed when the countdown reaches zero.
			if (time <= 0 && GPS.GamePlayStatus == GameplayScript.GameStatus.CheckPoint && UserPrefs.currentLevel > 1)
			{
				GPS.GamePlayStatus = GameplayScript.GameStatus.CanBeCompleted;
				GPS.levelFailed(0f);
			}
			else if (time > 0 && GPS.GamePlayStatus == GameplayScript.GameStatus.CheckPoint && UserPrefs.currentLevel > 1)
			{
				// Example with timeRatio {0.6, 0.3} and a 100 second limit: 45 seconds left gives
				// 0.45 and two stars, while 20 left gives 0.2 and one star.
				if (time / timePerLevel < timeRatio[0] && time / timePerLevel >= timeRatio[1])
				{
					UserPrefs.starsForCurrentLevel = 2;
					Star1Filled.SetActive(true);
					Star2Filled.SetActive(true);
					Star3Filled.SetActive(false);
				}
				else if (time / timePerLevel < timeRatio[1])
				{
					UserPrefs.starsForCurrentLevel = 1;
					Star1Filled.SetActive(true);
					Star2Filled.SetActive(false);
					Star3Filled.SetActive(false);
				}
				GPS.CheckPointsStats();
			}
			else if (GPS.GamePlayStatus == GameplayScript.GameStatus.CheckPoint && UserPrefs.currentLevel == 1)
			{
				GPS.CheckPointsStats();
			}
			else if (time > 0 && GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.CrownMode)
			{
				if (time / timePerLevel < timeRatio[0] && time / timePerLevel >= timeRatio[1])
				{
					UserPrefs.starsForCurrentLevel = 2;
					Star1Filled.SetActive(true);
					Star2Filled.SetActive(true);
					Star3Filled.SetActive(false);
				}
				else if (time / timePerLevel < timeRatio[1])
				{
					UserPrefs.starsForCurrentLevel = 1;
					Star1Filled.SetActive(true);
					Star2Filled.SetActive(false);
					Star3Filled.SetActive(false);
				}

				if (GPS.GamePlayStatus == GameplayScript.GameStatus.CanBeCompleted)
				{
					GPS.GamePlayStatus = GameplayScript.GameStatus.CanBeCompleted;
					GPS.levelCompleted(0f);
				}
			}
			else if (time <= 0 && GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.CrownMode)
			{
				GPS.levelFailed(0f);
			}
			else if (GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.EndurnaceMode)
			{
				// Endurance mode hides the timer, but time keeps counting down underneath.
				timmer.SetActive(false);
			}
			else if (time <= 0 && GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.StuntMode)
			{

				// In stunt mode the end of the countdown hands over to GameplayScript to judge the
				// stunt result.
				GPS.StuntsStats();

			}
			else if (time > 0 && GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.StuntMode)
			{
				// Each rival overwrites the result, so they are taken from the lowest score up and
				// the stars shown reflect the weakest lead. A lead of 2000 or more gives 3, 1000 to
				// 1999 gives 2, less gives 1.
				foreach (GameObject i in GPS.levelData.Rivals.OrderBy(r => r.GetComponent<CarController>().score))
				{
					// Example: with a player score of 5000 and rivals at 2500 and 4200, the 2500
					// rival goes first and gives 3 stars; then the 4200 rival leaves a lead of 800
					// and 1 star, which stands.
					if (GPS.hud.totolScore_Num - (i.GetComponent<CarController>().score) >= 2000)
					{
						UserPrefs.starsForCurrentLevel = 3;
						Star1Filled.SetActive(true);
						Star2Filled.SetActive(true);
						Star3Filled.SetActive(true);
					}
					else if (GPS.hud.totolScore_Num - (i.GetComponent<CarController>().score) >= 1000 && GPS.hud.totolScore_Num - (i.GetComponent<CarController>().score) < 2000)
					{
						UserPrefs.starsForCurrentLevel = 2;
						Star1Filled.SetActive(true);
						Star2Filled.SetActive(true);
						Star3Filled.SetActive(false);
					}
					else if (GPS.hud.totolScore_Num - (i.GetComponent<CarController>().score) < 1000)
					{
						UserPrefs.starsForCurrentLevel = 1;
						Star1Filled.SetActive(true);
						Star2Filled.SetActive(false);
						Star3Filled.SetActive(false);
					}
					else
					{
						UserPrefs.starsForCurrentLevel = 1;
						Star1Filled.SetActive(true);
						Star2Filled.SetActive(false);
						Star3Filled.SetActive(false);
					}
				}
			}
		}
		// The label is clamped to 0 once time goes negative; level 1 hides the timer instead.
		if (UserPrefs.currentLevel > 1)
		{
			if (time >= 0)
			{
				timerLabel.text = ((int)time).ToString();
			}
			else
			{ timerLabel.text = "" + 0; }
		}
		else
		{
			timmer.SetActive(false);
		}

		// accelerometerFactor picks the steering source: 2 ramps steer from the left and right
		// buttons, 1 reads device tilt, 0 reads the steering wheel widget.
		if (UserPrefs.accelerometerFactor == 2f)
		{
			if (isLeft)
			{
				Debug.Log(isLeft);
				steerPressedTime -= factor;
				if (vp != null)
				{
					// Steer moves down by factor each step until it reaches -1 and is then held at
					// -1; from centre that takes 100 steps.
					vp.SetSteer(vp.steerInput > -1f ? vp.steerInput - factor : -1f);
				}
			}
			else if (isRight)
			{
				steerPressedTime += factor;
				if (vp != null)
				{
					vp.SetSteer(vp.steerInput < 1f ? vp.steerInput + factor : 1f);
				}
			}
		}
		else if (UserPrefs.accelerometerFactor == 1)
		{
			// Tilt inside ±0.1 on x (±0.2 after doubling) is a dead zone that centres steering;
			// outside it steer is x times 1.5, so x = 0.4 gives 0.6.
			if (Input.acceleration.x * 2f < -0.2f || Input.acceleration.x * 2f > 0.2f)
			{
				vp.SetSteer(Input.acceleration.x * 1.5f);
			}
			else
			{
				vp.SetSteer(0);
			}

		}
		else if (UserPrefs.accelerometerFactor == 0)
		{

			vp.SetSteer(SV.GetInput());
		}

		// Accelerate takes priority over reverse when both are held; nothing here clears these
		// inputs, so the release handlers zero them.
		if (isAccel)
		{
			if (vp != null)
			{
				vp.SetAccel(1f);
			}
		}
		else if (isReverse)
		{
			if (vp != null)
			{
				vp.SetBrake(1f);
			}
		}

		// While boost is held with charge left, the gauge drains by 0.005 per step (200 steps from
		// full) and 0.25 is added to forward velocity each step; an empty gauge ends the boost.
		// Off boost the gauge refills by 0.0005 per step, so a full recharge takes 2000 steps.
		if (isBoost)
		{

			if (boostSprite.fillAmount > 0)
			{
				Camera.main.GetComponent<MotionBlur>().enabled = true;
				if (vp != null)
				{
					vp.SetBoost(true);
				}
				if (vp != null)
				{
					vp.SetAccel(1f);
				}
				car.GetComponent<Rigidbody>().velocity += car.transform.forward * .25f;
				boostSprite.fillAmount -= 0.005f;
			}
			else
			{
				isBoost = false;
				Camera.main.GetComponent<MotionBlur>().enabled = false;
				if (vp != null)
				{
					vp.SetBoost(false);
				}
			}
		}
		else
		{
			if (boostSprite.fillAmount < 1)
				boostSprite.fillAmount += 0.0005f;

		}
	}

	public void onClickPauseButton()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}

		// With timeScale at 0 Unity runs no fixed steps, so FixedUpdate and the countdown stop
		// until time is set back to 1.
		Time.timeScale = 0f;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.PAUSED);
	}

	public void onClickCameraButton()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		// Wraps from 9 back to 1.
		cameraPosition++;
		if (cameraPosition > 9)
		{
			cameraPosition = 1;
		}
		Camera.main.GetComponent<SmoothFollow>().SetCameraAngle(cameraPosition);
	}

	public void onPressRespawn(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		// Using respawn also clears the flashing respawn hint.
		respawnIndicator = false;
		GPS.Respawn();
	}

	public void onPressAccelerateBack(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		// Reverse is applied as brake input in FixedUpdate; the e-brake is released here first.
		isReverse = true;
		if (vp != null)
		{
			vp.SetEbrake(0);
		}
	}

	public void onReleaseAccelerateBack()
	{
		isReverse = false;
		if (vp != null)
		{
			vp.SetBrake(0f);
		}
	}

	public void onPressAccelerateForward(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		if (vp != null)
		{
			vp.SetEbrake(0);
		}
		isAccel = true;
		if (!soundChanged)
		{
			// Lowers the music to 80 percent once per hold; the release divides by 0.8, so 0.5
			// becomes 0.4 and then goes back to 0.5.
			soundManagerAudio.volume -= (soundManagerAudio.volume * .2f);
			soundChanged = true;
		}

	}

	public void onReleaseAccelerateForward()
	{
		if (soundChanged)
		{
			soundManagerAudio.volume /= 0.8f;
			soundChanged = false;
		}
		isAccel = false;
		if (vp != null)
		{
			vp.SetAccel(0);
		}
	}

	public void onPressBrake(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		// The brake button drives the e-brake, which is separate from the brake input used for
		// reverse.
		isBrakePressed = true;
		if (vp != null)
		{
			vp.SetEbrake(1f);
		}
	}

	public void onReleaseBrake()
	{
		isBrakePressed = false;
		if (vp != null)
		{
			vp.SetEbrake(0f);
		}
	}

	public void onPressBoost(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		// Boost starts only when the gauge has charge, and it also sets accelerate; the hint is
		// dismissed whether or not the boost starts.
		if (boostSprite.fillAmount > 0)
		{
			isBoost = true;
			isAccel = true;
		}
		boostIndicator = false;
		boostBtn.GetComponent<TweenScale>().enabled = false;
		boostArrowIndicator.SetActive(false);
	}
	/// <summary>
	/// The air-control handlers only set flags; FixedUpdate moves the car while GPS.airControlCheck
	/// is on.
	/// </summary>
	public void OnPressUp()
	{
		isAirUp = true;
	}
	public void OnReleaseUp()
	{
		isAirUp = false;
	}
	public void OnPressDown()
	{
		isAirDown = true;
	}
	public void OnReleaseDown()
	{
		isAirDown = false;
	}
	public void OnPressLeft()
	{
		isAirLeft = true;
	}
	public void OnReleaseLeft()
	{
		isAirLeft = false;
	}
	public void OnPressRight()
	{
		isAirRight = true;
	}
	public void OnReleaseRight()
	{
		isAirRight = false;
	}
	public void onReleaseBoost()
	{
		isBoost = false;
		Camera.main.GetComponent<MotionBlur>().enabled = false;
		// soundChanged is true from accelerate's press to its release, so a held accelerate keeps driving.
		isAccel = soundChanged;
		if (vp != null && !isAccel)
		{
			vp.SetAccel(0f);
		}
		if (vp != null)
		{
			vp.SetBoost(false);
		}
	}

	public void onPressTurnLeft(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		isLeft = true;
	}

	public void onReleaseTurnLeft()
	{
		// Releasing snaps steering straight back to 0 instead of ramping it down.
		steerPressedTime = 0f;
		isLeft = false;
		if (vp != null)
		{
			vp.SetSteer(0);
		}
	}

	public void onPressTurnRight(bool isDown)
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.GAMEPLAY) {
			return;
		}
		isRight = true;
	}

	public void onReleaseTurnRight()
	{
		steerPressedTime = 0f;
		isRight = false;
		if (vp != null)
		{
			vp.SetSteer(0f);
		}
	}

	public void onClickIncHeight(bool isDown)
	{
	}

	public void onClickDecHeight()
	{

	}

	public void onClickIncDistance(bool isDown)
	{

	}

	public void onClickDecDistance()
	{
	}

	/// <summary>
	/// Adds seconds to the countdown and also sets timeScale back to 1.
	/// </summary>
	public void AddTime(float time)
	{
		Time.timeScale = 1;
		this.time += time;
	}

	public void ShowRespawnButton(bool show)
	{
		respawnBtn.SetActive(show);
	}

	public void ShowAlert(bool show)
	{
		alertSprite.SetActive(show);
	}

	public float GetRemainingTime()
	{
		return time;
	}
	public void ShowTutorial(string tutorialText, float t)
	{
		StartCoroutine(showTutoralAfterDelay(tutorialText, t));
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the delay stretches while the game is paused;
	/// afterwards the panel shows the text, gameplay audio is cut through GPS, and time is frozen.
	/// </summary>
	IEnumerator showTutoralAfterDelay(string tutorialText, float time)
	{
		yield return new WaitForSeconds(time);
		tutorialPanel.SetActive(true);
		GPS.disableAllAudio();
		tutorialPanel.transform.FindChild("tutorialLabel").GetComponent<UILabel>().text = tutorialText;
		Time.timeScale = 0;
	}

	public void hideTutorial()
	{
		tutorialPanel.SetActive(false);
	}

	private void updateStars()
	{

	}
	/// <summary>
	/// The name of the NGUI object that fired the event selects the camera value to change, and the
	/// matching label is found by name and rewritten; any other name does nothing. Height and
	/// distance step by 1, the far plane by 10, FOV by 1.
	/// </summary>
	public void increaseCamSettings()
	{
		string objName = UIEventTrigger.current.name;
		switch (objName)
		{
			case "HPlus":
				Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height++;
				GameObject.Find("HText").GetComponent<UILabel>().text = "Height : " + Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height;
				break;
			case "DPlus":
				Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance++;
				GameObject.Find("DText").GetComponent<UILabel>().text = "Distance : " + Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance;
				break;
			case "FPlus":
				Camera.main.farClipPlane += 10;
				GameObject.Find("FText").GetComponent<UILabel>().text = "Far : " + Camera.main.farClipPlane;
				break;
			case "FOVPlus":
				Camera.main.fieldOfView += 1;
				GameObject.Find("FOVText").GetComponent<UILabel>().text = "FOV : " + Camera.main.fieldOfView;
				break;
		}
	}

	/// <summary>
	/// Mirror of increaseCamSettings, lowering the same values by the same steps.
	/// </summary>
	public void decreaseCamSettings()
	{
		string objName = UIEventTrigger.current.name;
		switch (objName)
		{
			case "HMinus":
				Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height--;
				GameObject.Find("HText").GetComponent<UILabel>().text = "Height : " + Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height;
				break;
			case "DMinus":
				Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance--;
				GameObject.Find("DText").GetComponent<UILabel>().text = "Distance : " + Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance;
				break;
			case "FMinus":
				Camera.main.farClipPlane -= 10;
				GameObject.Find("FText").GetComponent<UILabel>().text = "Far : " + Camera.main.farClipPlane;
				break;
			case "FOVMinus":
				Camera.main.fieldOfView -= 1;
				GameObject.Find("FOVText").GetComponent<UILabel>().text = "FOV : " + Camera.main.fieldOfView;
				break;
		}
	}

	public void disablePanel(GameObject panel)
	{
		// Clears the camera animation's camOffCheck, hides the given panel and restores normal
		// time.
		cameras.camOffCheck = false;
		panel.SetActive(false);
		Time.timeScale = 1;
	}

	public void addAllOponent(List<GameObject> rivals)
	{
		// Rivals are matched to UI slots by list order, so both label arrays need at least as many
		// entries as the list holds.
		int x = 0;

		foreach (GameObject i in rivals)
		{
			OponentUI_Labels[x].gameObject.SetActive(true);
			OponentUI_Number[x].gameObject.SetActive(true);
			OponentUI_Number[x].text = (" " + i.GetComponent<OponentController>().CheckPoint_Collected);
			x++;
		}
	}

	public void update_Checkpoint(List<GameObject> rivals)
	{

		// Depends on the rivals keeping the order used by addAllOponent, so each count lands in
		// its own slot.
		int x = 0;
		foreach (GameObject i in rivals)
		{
			OponentUI_Number[x++].text = (" " + i.GetComponent<OponentController>().CheckPoint_Collected);
		}
	}
	public void player_Score_Update()
	{
		Player_UI_Label.SetActive(true);
		player_CheckPoint.gameObject.SetActive(true);
		player_CheckPoint.text = GPS.playerCar.GetComponent<CarControllerGeneric>().checkPoint_Collected.ToString();
	}
	public void updateTotalScore(int score)
	{
		// The score panel is shown in any stunt level, but points are added only while StuntsCheck
		// is on.
		if (GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.StuntMode)
		{
			Score.SetActive(true);
			totalScore.gameObject.SetActive(true);
			if (GPS.levelData.StuntsCheck)
			{
				totolScore_Num += score;
				totalScore.text = totolScore_Num.ToString();
			}
		}
	}
	public void setRequiredStuntScore(int score)
	{
		requiredScorePanel.SetActive(true);
		required_Score.gameObject.SetActive(true);
		required_Score.text = "Target Score : " + score;
	}
	public void update_Stunt_Score(string text)
	{
		if (GPS.levelData != null && GPS.levelData.type == LevelsData.LevelType.StuntMode)
		{
			if (GPS.levelData.StuntsCheck)
			{
				stunt_Score_text.gameObject.SetActive(true);
				stunt_Score_text.text = text;
			}
		}


	}

	/// <summary>
	/// Hides the stunt text three seconds after it starts; each call runs its own timer.
	/// </summary>
	public IEnumerator disableStuntScore()
	{

		yield return new WaitForSeconds(3.0f);
		stunt_Score_text.gameObject.SetActive(false);
	}

	public void runDisableStuntScore()
	{
		StartCoroutine(disableStuntScore());
	}

	/// <summary>
	/// Hides the flip score three seconds after it starts; each call runs its own timer.
	/// </summary>
	public IEnumerator disableFlipScore()
	{
		yield return new WaitForSeconds(3.0f);
		flipScore.gameObject.SetActive(false);
	}

	public void runDisableFlipScore()
	{
		StartCoroutine(disableFlipScore());
	}

	public void updateFlipScore(string fscore)
	{
		flipScore.gameObject.SetActive(true);
		flipScore.text = (fscore);
	}
}
