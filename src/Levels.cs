using UnityEngine;

public class Levels : MonoBehaviour
{
    public static string levelname; // the scene of the level to play, "Level" + its number
}
