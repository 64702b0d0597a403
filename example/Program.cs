// The start: does the engine's and the scene's part, which the Unity editor would, for the menu
// and the race, and drives them with the player loop. It prints only what it reads from the
// game's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Builds the menu and race scenes in code for Main and both test classes, naming each object as
/// GameObject.Find is later asked for it, such as the buttons "1" to "10".
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Main casts the argument's index here to LevelsData.LevelType, so this order must stay the
	/// enum's: checkpoint, crown, endurance, stunt.
	/// </summary>
	static readonly string[] modes = { "checkpoint", "crown", "endurance", "stunt" };

	/// <summary>
	/// Level 0 or no level clicks the button of UserPrefs.currentLevel. After the menu, a race is
	/// played second by second until the state leaves GAMEPLAY or 200 s pass.
	/// </summary>
	static void Main(string[] args)
	{
		// With no arguments FirstOrDefault gives null, which matches no entry, so IndexOf gives -1
		// and the usage line is printed.
		int mode = Array.IndexOf(modes, args.FirstOrDefault());
		int level = args.Length > 1 ? int.Parse(args[1]) : 0;
		if (mode < 0 || level < 0 || level > 10)
		{
			Console.WriteLine("usage: dotnet run --project example -- checkpoint|crown|stunt|endurance [level 1-10]");
			return;
		}
		MenuManager menu = Menu();
		foreach (LevelSelectionMenuListnerNew button in UnityEngine.Object.FindObjectsOfType<LevelSelectionMenuListnerNew>())
		{
			Console.WriteLine($"level {button.name}: {string.Join(" ", button.Stars.Select(s => s.GetComponent<UISprite>().spriteName))}"
				+ $"{(button.lockedSprite.activeSelf ? ", locked" : "")}{(button.SelectedSprite.activeSelf ? ", selected" : "")}");
		}
		// With level 3 this clicks the object named "3". The menu test expects such a click to set
		// UserPrefs.currentLevel, which Race then reads.
		GameObject.Find((level > 0 ? level : UserPrefs.currentLevel).ToString()).GetComponent<LevelSelectionMenuListnerNew>().OnClickBtn();
		// The menu test expects the next menu to show on the fifth step after a click.
		PlayerLoop.Run(5);
		Console.WriteLine($"current level {UserPrefs.currentLevel}, menu shown: {Array.Find(menu.menus, m => m.activeSelf).name}, state {State()}");

		PlayerLoop.Clear();
		HUDMenuEventListner hud = Race((LevelsData.LevelType)mode);
		VehicleParent car = hud.GPS.playerCar.GetComponent<VehicleParent>();
		AudioSource music = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		hud.onPressAccelerateForward(true);
		// One pass is one second of game time, and a win or loss ends the loop early by changing
		// the state.
		for (int s = 1; s <= 200 && State() == GameManager.GameState.GAMEPLAY; s++)
		{
			// The track's part: checkpoints, the crown, stunts and rivals' scores; and the player's
			// boost and wheel.
			hud.GPS.playerCar.GetComponent<CarControllerGeneric>().checkPoint_Collected = s / 6;
			// These are integer divisions: with Race's 5 checkpoints the player has 5 at s = 30,
			// and the rivals only reach 5 at s = 40.
			for (int r = 0; r < 2; r++)
			{
				hud.GPS.levelData.Rivals[r].GetComponent<OponentController>().CheckPoint_Collected = s / 8;
				hud.GPS.levelData.Rivals[r].GetComponent<CarController>().score = s * 50 * (r + 1);
			}
			hud.updateTotalScore(150);
			if (s == 40 && hud.GPS.levelData.type == LevelsData.LevelType.CrownMode)
			{
				hud.GPS.GamePlayStatus = GameplayScript.GameStatus.CanBeCompleted;
			}
			if (s == 3)
			{
				hud.onPressBoost(true);
			}
			// UserPrefs.accelerometerFactor stays 0, the on-screen wheel. The 45 drag at 5 s is
			// half of SteeringWheel's default maxAngle of 90, and the wheel test expects it to
			// steer 0.5 and the release at 8 s to centre it.
			if (s == 5 || s == 8)
			{
				hud.SV.gameObject.SendMessage(s == 5 ? "OnDrag" : "OnPress", s == 5 ? new Vector2(45f, 0f) : false);
			}
			PlayerLoop.Run(50);
			Console.WriteLine($"{s,3} s: timer {(hud.timmer.activeSelf ? hud.timerLabel.text : "hidden")}, stars "
				+ string.Concat(new[] { hud.Star1Filled, hud.Star2Filled, hud.Star3Filled }.Select(g => g.activeSelf ? "*" : "-"))
				+ $", accel {car.accelInput}, steer {car.steerInput:0.00}, boost {hud.boostSprite.fillAmount:0.00}, music {music.volume:0.00}, {State()}");
		}
		Console.WriteLine($"state {State()}; stars kept {string.Join(" ", UserPrefs.starsAgainstLevel)}; levels open {UserPrefs.unlockLevelsArrays[0]}");
	}

	/// <summary>
	/// SingeltonBase.Instance makes a new GameManager when the scene has none, and that manager's
	/// state is the enum default, MENU.
	/// </summary>
	static GameManager.GameState State()
	{
		return SingeltonBase<GameManager>.Instance.GetCurrentGameState();
	}

	/// <summary>
	/// Needed once per scene, since PlayerLoop.Clear removes it. ChangeState(SoundState, GameState)
	/// plays sounds[0] for BUTTONCLICKSOUND on this AudioSource, and without one it would hit a
	/// null reference.
	/// </summary>
	static void AddGameManager()
	{
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<GameManager>().sounds = new[] { new AudioClip { name = "click" } };
	}

	/// <summary>The level menu, its ten buttons and the menu after it, one step after loading.</summary>
	public static MenuManager Menu()
	{
		AddGameManager();
		MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		menu.menus = new[] { new GameObject("LevelMenu"), new GameObject("NextMenu") };
		menu.menus[1].SetActive(false);
		// Ten buttons, one for each entry of UserPrefs.starsAgainstLevel.
		for (int level = 1; level <= 10; level++)
		{
			LevelSelectionMenuListnerNew button = new GameObject(level.ToString()).AddComponent<LevelSelectionMenuListnerNew>();
			button.Stars = Enumerable.Range(1, 3).Select(s => new GameObject("Star" + s)).ToArray();
			foreach (GameObject star in button.Stars)
			{
				star.AddComponent<UISprite>();
			}
			button.lockedSprite = new GameObject("Locked");
			button.SelectedSprite = new GameObject("Selected");
		}
		PlayerLoop.Run(1);
		return menu;
	}

	/// <summary>
	/// A race of the given type at UserPrefs.currentLevel, with two rivals, in GAMEPLAY, one step
	/// after loading.
	/// </summary>
	public static HUDMenuEventListner Race(LevelsData.LevelType type)
	{
		AddGameManager();
		HUDMenuEventListner hud = new GameObject("HUD").AddComponent<HUDMenuEventListner>();
		// Each inspector reference gets an object named after its field; arrays get two.
		foreach (FieldInfo field in typeof(HUDMenuEventListner).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type part = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (part != typeof(GameObject) && !part.IsSubclassOf(typeof(Component)))
			{
				continue;
			}
			// A plain reference gets one object named after the field, and an array gets two,
			// named field + "0" and field + "1". A component is added to its object, so hud.GPS is
			// a GameplayScript on an object named "GPS".
			object[] parts = Enumerable.Range(0, field.FieldType.IsArray ? 2 : 1)
				.Select(i => new GameObject(field.FieldType.IsArray ? field.Name + i : field.Name))
				.Select(go => part == typeof(GameObject) ? (object)go : go.AddComponent(part)).ToArray();
			if (!field.FieldType.IsArray)
			{
				field.SetValue(hud, parts[0]);
				continue;
			}
			// FieldInfo.SetValue needs an array of the field's own element type, so the object[]
			// is copied into one made by Array.CreateInstance.
			Array array = Array.CreateInstance(part, parts.Length);
			parts.CopyTo(array, 0);
			field.SetValue(hud, array);
		}
		// In the race tests, about 0.57 of level 2's time left is expected to leave two stars, and
		// about 0.29 to leave one.
		hud.timeRatio = new[] { 0.6f, 0.3f };
		hud.boostBtn.AddComponent<TweenScale>();
		hud.leftRespawnBtn.AddComponent<TweenScale>();
		hud.tutorialPanel.SetActive(false);
		new GameObject("tutorialLabel").AddComponent<UILabel>().transform.parent = hud.tutorialPanel.transform;
		foreach (string label in new[] { "HText", "DText", "FText", "FOVText" })
		{
			new GameObject(label).AddComponent<UILabel>();
		}

		GameplayScript gps = hud.GPS;
		gps.hud = hud;
		gps.levelData = gps.gameObject.AddComponent<LevelsData>();
		gps.levelData.type = type;
		gps.levelData.checkPoints = 5;
		gps.levelData.StuntsCheck = true;
		gps.GamePlayStatus = type == LevelsData.LevelType.CheckPointMode ? GameplayScript.GameStatus.CheckPoint : GameplayScript.GameStatus.None;
		gps.respawnPoint = new GameObject("RespawnPoint").transform;
		gps.respawnPoint.position = new Vector3(0f, 1f, 0f);
		gps.playerCar = new GameObject("PlayerCar");
		gps.playerCar.tag = "Player2";
		foreach (Type part in new[] { typeof(VehicleParent), typeof(Rigidbody), typeof(CarControllerGeneric), typeof(VehicleStats), typeof(StuntDetect) })
		{
			gps.playerCar.AddComponent(part);
		}
		gps.levelData.Rivals = new List<GameObject> { new GameObject("Rival0"), new GameObject("Rival1") };
		foreach (GameObject rival in gps.levelData.Rivals)
		{
			rival.AddComponent<OponentController>();
			rival.AddComponent<CarController>();
		}

		new GameObject("SoundManager").AddComponent<AudioSource>();
		GameObject camera = new GameObject("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<MotionBlur>().enabled = false;
		camera.AddComponent<VehicleCameraController>().smoothFollowSettings.height = 3f;
		camera.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 6f;
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		// SetCameraAngle(a) reads index a - 1, so angle a gets height a + 1 and distance a + 4:
		// angle 3 gives 4 and 7.
		for (int angle = 0; angle < 9; angle++)
		{
			follow.heights[angle] = 2f + angle;
			follow.distances[angle] = 5f + angle;
		}

		// The race is in GAMEPLAY before its first step, so every Start call and the first
		// FixedUpdate see it running.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		PlayerLoop.Run(1);
		return hud;
	}
}
