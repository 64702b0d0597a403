public static class Constants
{
	// Seconds for each level, by [episode - 1, level - 1].
	public static float[,] timePerLevel = { { 60f, 70f, 80f, 90f, 100f, 110f, 120f, 130f, 140f, 150f } };
}
