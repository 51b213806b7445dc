using UnityEngine;

/// <summary>
/// On the player's car: the ambulance's lights, turned off when an ambulance job ends.
/// </summary>
public class DriverAmbulance : MonoBehaviour
{
    public GameObject[] blinks;
}
