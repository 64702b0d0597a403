/*
 * Controls one button in the level-selection grid, and the button's GameObject name is parsed as
 * its one-based level number. Start paints the stars from UserPrefs.starsAgainstLevel, shows the
 * selection marker if this button's level matches the current level, and hides the lock if the
 * level is unlocked. A click on an unlocked level stores episode 1 and the level, then moves to
 * the next menu after a short delay. The first locked level offers a rewarded ad instead, and any
 * later level shows a not-unlocked notice.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionMenuListnerNew : MonoBehaviour
{

    public GameObject lockedSprite;
    public GameObject[] Stars = new GameObject[3];
    public GameObject SelectedSprite;
    /// <summary>
    /// Shared by every button: Start resets it to -1 and OnClickBtn records the level number that
    /// was clicked.
    /// </summary>
    public static int CurrentLevelClicked = 0;

    // Use this for initialization
    void Start()
    {
        CurrentLevelClicked = -1;
        RefreshStatus();
        // Sets the current level to the unlock count, so the highest unlocked level gets the
        // marker; with 4 unlocked, button "4" is the one selected.
        UserPrefs.currentLevel = UserPrefs.unlockLevelsArrays[0];

        if (UserPrefs.starsAgainstLevel[int.Parse(gameObject.name) - 1] == 3)
        {
            // The stars are painted only when all three references are set.
            if (Stars[0] && Stars[1] && Stars[2])
            {
                Stars[0].GetComponent<UISprite>().spriteName = "star1-fill";
                Stars[1].GetComponent<UISprite>().spriteName = "star-2-fill";
                Stars[2].GetComponent<UISprite>().spriteName = "star-fill";
            }

        }
        else if (UserPrefs.starsAgainstLevel[int.Parse(gameObject.name) - 1] == 2)
        {
            if (Stars[0] && Stars[1] && Stars[2])
            {
                Stars[0].GetComponent<UISprite>().spriteName = "star1-fill";
                Stars[1].GetComponent<UISprite>().spriteName = "star-2-fill";
                Stars[2].GetComponent<UISprite>().spriteName = "star-empty";
            }

        }
        else if (UserPrefs.starsAgainstLevel[int.Parse(gameObject.name) - 1] == 1)
        {
            if (Stars[0] && Stars[1] && Stars[2])
            {
                Stars[0].GetComponent<UISprite>().spriteName = "star1-fill";
                Stars[1].GetComponent<UISprite>().spriteName = "star-2-empty";
                Stars[2].GetComponent<UISprite>().spriteName = "star-empty";
            }

        }
        else
        {
            if (Stars[0] && Stars[1] && Stars[2])
            {
                Stars[0].GetComponent<UISprite>().spriteName = "star1-empty";
                Stars[1].GetComponent<UISprite>().spriteName = "star-2-empty";
                Stars[2].GetComponent<UISprite>().spriteName = "star-empty";
            }
        }

        //Selected sprite
        if ((UserPrefs.currentLevel == int.Parse(gameObject.name)) && (SelectedSprite))
        {
            SelectedSprite.SetActive(true);
        }
        else if (SelectedSprite)
        {
            SelectedSprite.SetActive(false);
        }
    }

    public void RefreshStatus()
    {
        // Level n is unlocked when n - 1 is below unlockLevelsArrays[0]; a value of 3 unlocks
        // buttons 1 to 3.
        if ((int.Parse(gameObject.name) - 1) < UserPrefs.unlockLevelsArrays[0])
        {
            if (lockedSprite != null)
            {
                lockedSprite.SetActive(false);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator MenuWait()
    {
        // The short delay comes before SwitchNextMenu moves to the next menu.
        yield return new WaitForSeconds(0.1f);
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();

    }
    public void OnClickBtn()
    {


        CurrentLevelClicked = int.Parse(gameObject.name);
        if (int.Parse(gameObject.name) - 1 < UserPrefs.unlockLevelsArrays[0])
        {
            UserPrefs.currentEpisode = 1;
            UserPrefs.currentLevel = int.Parse(gameObject.name);
            StartCoroutine(MenuWait());
        }
        else if (CurrentLevelClicked - 1 == UserPrefs.unlockLevelsArrays[0])
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LOCKEDLEVELUNLOCK);
            UnityAdsHelper.isRewardedAd = true;
            UnityAdsHelper.ShowAd("rewardedVideoZone");
        }
        else
        {
            Instantiate(Resources.Load("MenusNew/SubMenusNew/LevelNotUnLocked"));
        }

    }
}
