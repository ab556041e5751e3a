using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    public static int CurrentLevel; // the level being played
}
