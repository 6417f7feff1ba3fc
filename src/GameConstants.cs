public static class GameConstants
{
	// PlayerPrefs key of the saved level number; GameTime seeds it to 1.
	public const string keyForLevel = "level";
}
