using UnityEngine;

/// <summary>
/// A truck job's finish point: the player's car driving in while the job is started delivers the
/// cargo.
/// </summary>
public class PointTruck : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        MissionTruck truck = FindObjectOfType<MissionTruck>();
        if (truck.started && other.gameObject == FindObjectOfType<RCC_Camera>().playerCar)
        {
            truck.MissionCompleted();
        }
    }
}
