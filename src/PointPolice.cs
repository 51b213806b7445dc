using UnityEngine;

/// <summary>
/// A police job's point: at the start point (isStartPoint, fixed in the scene) the suspect is taken
/// in, at the stop point (isStopPoint) the job is completed once the suspect is captured. Only the
/// player's car counts, and only while the job is started.
/// </summary>
public class PointPolice : MonoBehaviour
{
    public bool isStartPoint;
    public bool isStopPoint;

    void OnTriggerEnter(Collider other)
    {
        MissionPolice police = FindObjectOfType<MissionPolice>();
        if (!police.started || other.gameObject != FindObjectOfType<RCC_Camera>().playerCar)
        {
            return;
        }

        if (isStartPoint)
        {
            police.captured = true;
            police.currentMission.passenger.SetActive(false);
            police.currentMission.startPoint.SetActive(false);
            police.currentMission.finishPoint.SetActive(true);
        }
        else if (isStopPoint && police.captured)
        {
            police.MissionCompleted();
        }
    }
}
