/*
 * Runs one ambulance mission. Begin picks a mission unit using the saved "Ambulance" progress
 * counter, fills any unset start, finish and passenger point from the shared PointsList, and
 * places the passenger. Update fails the mission once the passenger's health reaches zero.
 * MissionCompleted pays the reward through MissionManager and advances the counter. Both endings
 * call DisableCurrentMissionObjects, which clears every point Begin filled at random, so the next
 * Begin draws new ones. Begin must run before the other public methods, because they use
 * currentMission.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Inspector data for one mission. Any point left empty is chosen at random when the mission
/// begins.
/// </summary>
[System.Serializable]
public class MissionAmbulanceUnit
{
    public GameObject startPoint;
    public GameObject finishPoint;
    public GameObject passenger;
    public Transform passengerInitPoint;
    public Transform passengerDestPoint;
    public int rewardAmount;
}
public class MissionAmbulance : MonoBehaviour
{
    public MissionAmbulanceUnit[] mission;
    public PointsList pointsList;
    public float neededTime;

    [HideInInspector]
    public MissionAmbulanceUnit currentMission;
    [HideInInspector]
    public bool started;

    /// <summary>
    /// Set by Begin and set to null at every ending. Update therefore checks it only while a
    /// mission runs, and fails the mission at most once.
    /// </summary>
    CoverShooter.CharacterHealth passengerHealth;

    int randomStartNum;
    int randomFinishNum;

    /// <summary>
    /// Each flag records that Begin filled the matching field from PointsList. Cleanup then removes
    /// the component it added and clears the field, but leaves points that were set in the
    /// inspector.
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
        // The saved count picks the unit, clamped to the last index. For example, with 3 units a
        // count of 7 selects unit 2, so the last unit repeats once all units are done.
        int num = Mathf.Clamp(PlayerPrefs.GetInt("Ambulance",0), 0, mission.Length - 1);
       
        currentMission = mission[num];

        // The finish is drawn among the other stop points, so it is never the start.
        randomStartNum = Random.Range(0, pointsList.stopPoints.Count);
        // Example: with 5 stop points and start 3, Random.Range(1, 5) gives an offset of 1 to 4,
        // so the finish is stop 4, 0, 1 or 2.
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
            // The added PointAmbulance marks this stop as the pickup. Cleanup destroys it only
            // because randomStartPoint is set.
            currentMission.startPoint.AddComponent<PointAmbulance>().isStartPoint = true;

        }
        currentMission.startPoint.SetActive(true);

        // finish point
        if (!currentMission.finishPoint)
        {
            randomFinishPoint = true;
            currentMission.finishPoint = pointsList.stopPoints[randomFinishNum];
            currentMission.finishPoint.AddComponent<PointAmbulance>().isStopPoint = true;
        }
        // The finish stays hidden when the mission begins. Nothing in this class makes it active.
        currentMission.finishPoint.SetActive(false);

        // passenger
        passengerHealth = currentMission.passenger.GetComponent<CoverShooter.CharacterHealth>();
        // Before the passenger is activated and moved to its start point, it is told to stay and
        // its AiHuman and NavMeshAgent components are switched off.
        currentMission.passenger.GetComponent<AICharacterControl>().stay = true;
        currentMission.passenger.GetComponent<AiHuman>().enabled = false;
        currentMission.passenger.GetComponent<CitizenCustomizerType>().enabled = true;
        currentMission.passenger.GetComponent<NavMeshAgent>().enabled = false;
        currentMission.passenger.SetActive(true);
        if (!currentMission.passengerInitPoint)
        {
            randomPassengerInitPoint = true;
            // propPoints is indexed with the start stop's number, so it needs at least as many
            // entries as stopPoints. This pairs each stop with a prop point.
            currentMission.passengerInitPoint = pointsList.propPoints[randomStartNum];
        }
        currentMission.passenger.transform.position = currentMission.passengerInitPoint.position;
        currentMission.passenger.transform.rotation = currentMission.passengerInitPoint.rotation;

        // passenger dest
        if (!currentMission.passengerDestPoint)
        {
            // Only the flag is set here. This class never picks a destination for the ambulance
            // passenger.
            randomPassengerDestPoint = true;
        }

        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's bool check on a component is false both for null and for a destroyed component.
        if (passengerHealth && passengerHealth.Health <= 0)
        {
            passengerHealth = null;
            MissionFailed();
        }
    }

    public void MissionCompleted()
    {
        GetComponent<MissionManager>().MissionCompleted(currentMission.rewardAmount);

        DisableCurrentMissionObjects();
        passengerHealth = null;
        started = false;

        GetComponent<MissionManager>().countdownBar.parent.gameObject.SetActive(false);
        // Advancing the counter makes the next Begin pick the next unit.
        PlayerPrefs.SetInt("Ambulance", PlayerPrefs.GetInt("Ambulance",0) + 1);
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
            Destroy(currentMission.startPoint.GetComponent<PointAmbulance>());
        }
        currentMission.startPoint.SetActive(false);
        // The renderer is turned back on while the point is deactivated, so the stop is drawn
        // again the next time it is activated.
        currentMission.startPoint.GetComponent<MeshRenderer>().enabled = true;

        if (randomFinishPoint)
        {
            Destroy(currentMission.finishPoint.GetComponent<PointAmbulance>());
        }
        currentMission.finishPoint.SetActive(false);
        currentMission.finishPoint.GetComponent<MeshRenderer>().enabled = true;

        GetComponent<MissionManager>().bar.parent.gameObject.SetActive(false);

        currentMission.passenger.SetActive(false);

        // The player car's blink objects are switched off only if an RCC_Camera exists and its car
        // has a DriverAmbulance.
        if (FindObjectOfType<RCC_Camera>() && FindObjectOfType<RCC_Camera>().playerCar.GetComponent<DriverAmbulance>())
        {
            GameObject[] objs = FindObjectOfType<RCC_Camera>().playerCar.GetComponent<DriverAmbulance>().blinks;

            foreach(GameObject p in objs)
            {
                p.SetActive(false);
            }
        }

        // Randomly filled fields are cleared after the steps above have used them, which returns
        // the unit to its inspector values.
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
