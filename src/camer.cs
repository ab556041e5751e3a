using UnityEngine;

public class camer : MonoBehaviour
{
    // The run's clock as the level shows it.
    public static int displayMinutes;
    public static int displaySeconds;
    public static bool savePoint1;
}
