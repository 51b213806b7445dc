using UnityEngine;

/// <summary>
/// A taxi job's point: at the start point (isStartPoint) the passenger gets in, at the stop point
/// (isStopPoint) the job is completed. Only the player's car counts, and only while the job is
/// started.
/// </summary>
public class PointTaxi : MonoBehaviour
{
    public bool isStartPoint;
    public bool isStopPoint;

    void OnTriggerEnter(Collider other)
    {
        MissionTaxi taxi = FindObjectOfType<MissionTaxi>();
        if (!taxi.started || other.gameObject != FindObjectOfType<RCC_Camera>().playerCar)
        {
            return;
        }

        if (isStartPoint)
        {
            taxi.currentMission.passenger.SetActive(false);
            taxi.currentMission.startPoint.SetActive(false);
            taxi.currentMission.finishPoint.SetActive(true);
        }
        else if (isStopPoint)
        {
            taxi.MissionCompleted();
        }
    }
}
