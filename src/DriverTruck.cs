using UnityEngine;

/// <summary>
/// On the player's car: the cargo that a truck job delivers.
/// </summary>
public class DriverTruck : MonoBehaviour
{
    public GameObject cargo;
}
