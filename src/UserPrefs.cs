/// <summary>
/// The player's progress and settings; episode and level are 1-based.
/// </summary>
public static class UserPrefs
{
	public static int currentEpisode = 1;
	public static int currentLevel = 1;
	public static int starsForCurrentLevel;
	// 0 on-screen wheel, 1 tilt, 2 buttons.
	public static float accelerometerFactor;
	// [0] is how many levels are open.
	public static int[] unlockLevelsArrays = { 1 };
	public static int[] starsAgainstLevel = new int[10];
}
