/*
 * Checks the level menu from Scenes.Menu: the buttons' stars, lock and selection drawn from
 * UserPrefs, a click on an open level, and clicks on locked ones, which offer a rewarded ad or a
 * message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : SceneTest
{
	static LevelSelectionMenuListnerNew Button(int level) => GameObject.Find(level.ToString()).GetComponent<LevelSelectionMenuListnerNew>();

	[Fact]
	public void ButtonsShowStarsLockAndSelection()
	{
		UserPrefs.starsAgainstLevel = new[] { 3, 2, 1, 0, 0, 0, 0, 0, 0, 0 };
		UserPrefs.unlockLevelsArrays = new[] { 4 };
		Scenes.Menu();
		string[] stars = Enumerable.Range(1, 4).Select(l => string.Join(" ", Button(l).Stars.Select(s => s.GetComponent<UISprite>().spriteName))).ToArray();
		// Levels 1 to 3 hold 3, 2 and 1 stars and level 4 none, and each star gets its own filled
		// or empty sprite name.
		Assert.Equal(new[] { "star1-fill star-2-fill star-fill", "star1-fill star-2-fill star-empty",
			"star1-fill star-2-empty star-empty", "star1-empty star-2-empty star-empty" }, stars);
		// Level 4 is expected open and level 5 locked. The last open level, 4, is selected and
		// becomes currentLevel.
		Assert.Equal((false, true), (Button(4).lockedSprite.activeSelf, Button(5).lockedSprite.activeSelf));
		Assert.Equal((false, true), (Button(3).SelectedSprite.activeSelf, Button(4).SelectedSprite.activeSelf));
		Assert.Equal(4, UserPrefs.currentLevel);
	}

	[Fact]
	public void ClickingAnOpenLevelSelectsItAndShowsTheNextMenu()
	{
		UserPrefs.currentEpisode = 2;
		MenuManager menu = Scenes.Menu();
		Button(1).OnClickBtn();
		Assert.Equal((1, 1), (UserPrefs.currentEpisode, UserPrefs.currentLevel));
		PlayerLoop.Run(4);
		Assert.True(menu.menus[0].activeSelf);
		PlayerLoop.Run(1);
		Assert.Equal((false, true), (menu.menus[0].activeSelf, menu.menus[1].activeSelf));
	}

	[Fact]
	public void ClickingLockedLevelsOffersTheAdOrTheMessage()
	{
		Scenes.Menu();
		Button(3).OnClickBtn();
		Assert.Equal(GameManager.GameState.LOCKEDLEVELUNLOCK, State);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Advertisement.nextResult = ShowResult.Finished;
		Button(3).OnClickBtn();
		Assert.Equal((3, false), (UserPrefs.unlockLevelsArrays[0], UnityAdsHelper.isRewardedAd));
		Assert.Null(GameObject.Find("LevelNotUnLocked(Clone)"));
		Button(5).OnClickBtn();
		Assert.NotNull(GameObject.Find("LevelNotUnLocked(Clone)"));
	}
}
