using UnityEngine;

/// <summary>
/// An ambulance job's point: at the start point (isStartPoint) the patient gets in, at the stop point
/// (isStopPoint) the job is completed. Only the player's car counts, and only while the job is
/// started.
/// </summary>
public class PointAmbulance : MonoBehaviour
{
    public bool isStartPoint;
    public bool isStopPoint;

    void OnTriggerEnter(Collider other)
    {
        MissionAmbulance ambulance = FindObjectOfType<MissionAmbulance>();
        if (!ambulance.started || other.gameObject != FindObjectOfType<RCC_Camera>().playerCar)
        {
            return;
        }

        if (isStartPoint)
        {
            ambulance.currentMission.passenger.SetActive(false);
            ambulance.currentMission.startPoint.SetActive(false);
            ambulance.currentMission.finishPoint.SetActive(true);
        }
        else if (isStopPoint)
        {
            ambulance.MissionCompleted();
        }
    }
}
