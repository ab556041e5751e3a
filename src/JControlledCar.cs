/*
 * Holds one run's length in whole seconds as a shared static.
 */
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
    public static int totalSeconds;
}
