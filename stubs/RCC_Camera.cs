// Stand-in for the car asset's camera: it knows the player's car.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
}
