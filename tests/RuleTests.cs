/*
 * Checks race rules through Unity scenes: star awards from time left or stunt score, steering
 * input, saved progress after completion, and rival checkpoint collection. Each test loads a race
 * with Scenes.Race, sets state on the HUD, UserPrefs or cars, steps frames with PlayerLoop.Run,
 * then reads the results back.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using Type = LevelsData.LevelType;

public class RuleTests : SceneTest
{
	[Theory]
	[InlineData(Type.CheckPointMode, 60.5f, "TrueTrueTrue")]
	[InlineData(Type.CheckPointMode, 59.5f, "TrueTrueFalse")]
	[InlineData(Type.CheckPointMode, 30f, "TrueTrueFalse")]
	[InlineData(Type.CheckPointMode, 29.5f, "TrueFalseFalse")]
	[InlineData(Type.CrownMode, 59.5f, "TrueTrueFalse")]
	[InlineData(Type.CrownMode, 29.5f, "TrueFalseFalse")]
	public void StarsByTimeLeft(Type type, float left, string stars)
	{
		HUDMenuEventListner hud = Scenes.Race(type);
		hud.timePerLevel = 100f;
		// The extra 0.02 is a margin for the one frame run next, so the remaining time stays on
		// the intended side of each star boundary.
		hud.time = left + 0.02f;
		PlayerLoop.Run(1);
		Assert.Equal(stars, Stars(hud));
		// The count of "True" entries is the star count: "TrueTrueFalse".Split("True") gives three
		// parts, which means 2 stars.
		Assert.Equal(stars.Split("True").Length - 1, UserPrefs.starsForCurrentLevel);
	}

	[Theory]
	[InlineData(1000, 0, 3)]
	[InlineData(1001, 0, 2)]
	[InlineData(2000, 0, 2)]
	[InlineData(2001, 0, 1)]
	public void StuntStarsByWeakestLead(int rival0, int rival1, int stars)
	{
		HUDMenuEventListner hud = Scenes.Race(Type.StuntMode);
		// The player has 3000 against rival scores of 1000 and 0, so the lead over rival 0 is 2000
		// and earns 3 stars. At 1001 the lead drops to 1999, which is 2 stars, and at 2001 it
		// drops to 999, which is 1 star.
		hud.updateTotalScore(3000);
		hud.GPS.levelData.Rivals[0].GetComponent<CarController>().score = rival0;
		hud.GPS.levelData.Rivals[1].GetComponent<CarController>().score = rival1;
		PlayerLoop.Run(1);
		Assert.Equal(stars, UserPrefs.starsForCurrentLevel);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ButtonSteeringStopsAtFullLock(bool left)
	{
		HUDMenuEventListner hud = Scenes.Race(Type.EndurnaceMode);
		if (left) hud.onPressTurnLeft(true); else hud.onPressTurnRight(true);
		// 150 frames of holding the button are enough for steerInput to reach full lock and stay
		// there.
		PlayerLoop.Run(150);
		Assert.Equal(left ? -1f : 1f, hud.GPS.playerCar.GetComponent<VehicleParent>().steerInput);
	}

	[Theory]
	[InlineData(0.1f, 0f)]
	[InlineData(-0.1f, 0f)]
	[InlineData(-0.2f, -0.3f)]
	public void TiltHasADeadZone(float x, float steer)
	{
		UserPrefs.accelerometerFactor = 1f;
		Input.acceleration = new Vector3(x, 0f, 0f);
		HUDMenuEventListner hud = Scenes.Race(Type.EndurnaceMode);
		// The comparison uses 4 decimal places because the tilt steering value is a float.
		Assert.Equal(steer, hud.GPS.playerCar.GetComponent<VehicleParent>().steerInput, 4);
	}

	[Theory]
	[InlineData(1, 3, 3, 2, 2, 3)]
	[InlineData(3, 1, 3, 2, 2, 3)]
	[InlineData(0, 2, 2, 2, 5, 5)]
	[InlineData(0, 2, 2, 10, 10, 10)]
	public void CompletingKeepsBetterStarsAndOpensTheNextLevelOnce(int stored, int earned, int kept, int level, int open, int opened)
	{
		UserPrefs.currentLevel = level;
		UserPrefs.unlockLevelsArrays[0] = open;
		// The stars array is zero-based, while level numbers start at 1.
		UserPrefs.starsAgainstLevel[level - 1] = stored;
		GameplayScript gps = Scenes.Race(Type.EndurnaceMode).GPS;
		UserPrefs.starsForCurrentLevel = earned;
		gps.levelCompleted(0f);
		Assert.Equal((kept, opened), (UserPrefs.starsAgainstLevel[level - 1], UserPrefs.unlockLevelsArrays[0]));
	}

	[Fact]
	public void ARivalCollectingTheCheckpointsFirstFailsTheLevel()
	{
		HUDMenuEventListner hud = Scenes.Race(Type.CheckPointMode);
		hud.GPS.levelData.Rivals[1].GetComponent<OponentController>().CheckPoint_Collected = 5;
		PlayerLoop.Run(1);
		Assert.Equal(GameManager.GameState.LEVELFAILED, State);
		// The rival's checkpoint count is shown with a leading space.
		Assert.Equal(" 5", hud.OponentUI_Number[1].text);
	}
}
