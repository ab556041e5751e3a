// The PlayerPrefs keys.
public static class gameEnum
{
    public const string LevelsUnlocked = "LevelsUnlocked";
    public const string Score = "Score";
}
