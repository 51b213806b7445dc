/*
 * Runs one taxi mission. Begin picks a mission unit using the saved "Taxi" counter, shows a pickup
 * stop, keeps the drop-off hidden, and places a waiting passenger, using random PointsList entries
 * for any point not set. Update fails the mission if the passenger dies. MissionCompleted pays the
 * reward, moves the passenger to its destination and advances the counter. Both endings call
 * DisableCurrentMissionObjects, which hides the stops, gives the passenger its AI back and clears
 * every randomly filled field.
 */
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class MissionTaxiUnit
{
    public GameObject startPoint;
    public GameObject finishPoint;
    public GameObject passenger;
    public Transform passengerInitPoint;
    public Transform passengerDestPoint;
    public int rewardAmount;
}
public class MissionTaxi : MonoBehaviour
{
    public MissionTaxiUnit[] mission;
    public PointsList pointsList;
    public float neededTime;

    [HideInInspector]
    public MissionTaxiUnit currentMission;
    [HideInInspector]
    public bool started;

    CoverShooter.CharacterHealth passengerHealth;

    int randomStartNum;
    int randomFinishNum;

    /// <summary>
    /// Each flag records that the matching field was filled at random in Begin, so cleanup removes
    /// the added PointTaxi component and sets the field back to null.
    /// </summary>
    bool randomStartPoint;
    bool randomFinishPoint;
    bool randomPassengerInitPoint;
    bool randomPassengerDestPoint;


    void Start()
    {
    }

    public void Begin()
    {
        // With 4 units, a saved count of 9 is clamped to unit 3, so the last unit repeats.
        int num = Mathf.Clamp(PlayerPrefs.GetInt("Taxi",0), 0, mission.Length - 1);
       
        currentMission = mission[num];

        // The drop-off is drawn among the other stop points, so it never equals the pickup.
        randomStartNum = Random.Range(0, pointsList.stopPoints.Count);
        // Example: with 4 stop points and pickup 2, the offset is 1 to 3, so the drop-off is stop
        // 3, 0 or 1.
        randomFinishNum = (randomStartNum + Random.Range(1, pointsList.stopPoints.Count)) % pointsList.stopPoints.Count;

        randomStartPoint = false;
        randomFinishPoint = false;
        randomPassengerInitPoint = false;
        randomPassengerDestPoint = false;

        // start point
        if (!currentMission.startPoint)
        {
            randomStartPoint = true;
            currentMission.startPoint = pointsList.stopPoints[randomStartNum];
            currentMission.startPoint.AddComponent<PointTaxi>().isStartPoint = true;

        }
        currentMission.startPoint.SetActive(true);

        // finish point
        if (!currentMission.finishPoint)
        {
            randomFinishPoint = true;
            currentMission.finishPoint = pointsList.stopPoints[randomFinishNum];
            currentMission.finishPoint.AddComponent<PointTaxi>().isStopPoint = true;
        }
        // The drop-off stays hidden at the start. Nothing in this class makes it active.
        currentMission.finishPoint.SetActive(false);

        // passenger
        passengerHealth = currentMission.passenger.GetComponent<CoverShooter.CharacterHealth>();
        // While waiting, the passenger is told to stay and its AiHuman and NavMeshAgent are
        // switched off. Cleanup switches them back on.
        currentMission.passenger.GetComponent<AICharacterControl>().stay = true;
        currentMission.passenger.GetComponent<AiHuman>().enabled = false;
        currentMission.passenger.GetComponent<CitizenCustomizerType>().enabled = true;
        currentMission.passenger.GetComponent<NavMeshAgent>().enabled = false;
        currentMission.passenger.SetActive(true);
        if (!currentMission.passengerInitPoint)
        {
            randomPassengerInitPoint = true;
            // The passenger's start point uses the pickup's index, pairing the pickup stop with
            // its prop point. propPoints needs at least as many entries as stopPoints.
            currentMission.passengerInitPoint = pointsList.propPoints[randomStartNum];
        }
        currentMission.passenger.transform.position = currentMission.passengerInitPoint.position;
        currentMission.passenger.transform.rotation = currentMission.passengerInitPoint.rotation;

        // passenger dest
        if (!currentMission.passengerDestPoint)
        {
            // The destination is chosen only at completion, from randomFinishNum.
            randomPassengerDestPoint = true;
        }

        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (passengerHealth && passengerHealth.Health <= 0)
        {
            passengerHealth = null;
            MissionFailed();
        }
    }

    public void MissionCompleted()
    {
        GetComponent<MissionManager>().MissionCompleted(currentMission.rewardAmount);
        // After a completed ride, the passenger is activated and moved to its destination. If none
        // is set, that is the prop point paired with the drop-off stop.
        currentMission.passenger.SetActive(true);

        if (randomPassengerDestPoint)
        {
            currentMission.passengerDestPoint = pointsList.propPoints[randomFinishNum];
        }
        // Only the position is set; the passenger keeps its current rotation.
        currentMission.passenger.transform.position = currentMission.passengerDestPoint.position;

        // Cleanup must run after the destination has been used, because it sets a randomly chosen
        // passengerDestPoint back to null.
        DisableCurrentMissionObjects();
        passengerHealth = null;
        started = false;

        GetComponent<MissionManager>().countdownBar.parent.gameObject.SetActive(false);
        PlayerPrefs.SetInt("Taxi", PlayerPrefs.GetInt("Taxi",0) + 1);
    }

    public void MissionFailed()
    {
        GetComponent<MissionManager>().MissionFailed();
        DisableCurrentMissionObjects();
        passengerHealth = null;
        started = false;
    }

    void DisableCurrentMissionObjects()
    {
        if (randomStartPoint)
        {
            Destroy(currentMission.startPoint.GetComponent<PointTaxi>());
        }
        currentMission.startPoint.SetActive(false);
        currentMission.startPoint.GetComponent<MeshRenderer>().enabled = true;

        if (randomFinishPoint)
        {
            Destroy(currentMission.finishPoint.GetComponent<PointTaxi>());
        }
        currentMission.finishPoint.SetActive(false);
        currentMission.finishPoint.GetComponent<MeshRenderer>().enabled = true;

        GetComponent<MissionManager>().bar.parent.gameObject.SetActive(false);

        // At either ending the passenger gets its AI back and stays active in the world, unlike
        // the ambulance passenger, which is deactivated.
        currentMission.passenger.GetComponent<AICharacterControl>().stay = false;
        currentMission.passenger.GetComponent<AiHuman>().enabled = true;
        currentMission.passenger.GetComponent<NavMeshAgent>().enabled = true;

        if (randomStartPoint)
        {
            currentMission.startPoint = null;
        }
        if (randomFinishPoint)
        {
            currentMission.finishPoint = null;
        }

        if (randomPassengerInitPoint)
        {
            currentMission.passengerInitPoint = null;
        }
        if (randomPassengerDestPoint)
        {
            currentMission.passengerDestPoint = null;
        }
    }
}
