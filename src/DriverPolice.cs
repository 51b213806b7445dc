using UnityEngine;

/// <summary>
/// On the player's car: the police lights, turned off when a police job ends.
/// </summary>
public class DriverPolice : MonoBehaviour
{
    public GameObject[] blinks;
}
