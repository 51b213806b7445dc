/*
 * Runs one police mission. Begin picks a mission unit using the saved "Police" counter, uses a
 * random finish stop if none is set, revives the passenger if it is dead, and places it at a fixed
 * or random prop point. When the passenger dies, Update activates the unit's start point instead
 * of ending the mission. Both endings clear started and captured. MissionCompleted also pays the
 * reward and advances the counter.
 */
using UnityEngine;
using UnityEngine.AI;
using CoverShooter;

[System.Serializable]
public class MissionPoliceUnit
{
    public GameObject startPoint;
    public GameObject finishPoint;
    public GameObject passenger;
    public Transform passengerInitPoint;
    public Transform passengerDestPoint;
    public int rewardAmount;
}

public class MissionPolice : MonoBehaviour
{
    public MissionPoliceUnit[] mission;
    public PointsList pointsList;
    public float neededTime;

    [HideInInspector]
    public MissionPoliceUnit currentMission;
    [HideInInspector]
    public bool started;
    /// <summary>
    /// Reset to false at both endings. Nothing in this class sets it to true.
    /// </summary>
    [HideInInspector]
    public bool captured;

    CharacterHealth passengerHealth;

    int randomStartNum;
    int randomFinishNum;

    /// <summary>
    /// Only the finish point and the passenger's start point can be filled at random. startPoint is
    /// never filled here, so it must be set in the inspector, because Update and cleanup use it
    /// directly.
    /// </summary>
    bool randomFinishPoint;
    bool randomPassengerInitPoint;

    void Start()
    {
    }

    public void Begin()
    {
        int num = Mathf.Clamp(PlayerPrefs.GetInt("Police",0), 0, mission.Length - 1);
       
        currentMission = mission[num];

        // The two numbers are drawn separately, so they can be equal. randomStartNum is used only
        // to pick the passenger's prop point.
        randomStartNum = Random.Range(0, pointsList.stopPoints.Count);
        randomFinishNum = Random.Range(0, pointsList.stopPoints.Count);

        randomFinishPoint = false;
        randomPassengerInitPoint = false;

        // finish point
        if (!currentMission.finishPoint)
        {
            randomFinishPoint = true;
            currentMission.finishPoint = pointsList.stopPoints[randomFinishNum];
            currentMission.finishPoint.AddComponent<PointPolice>().isStopPoint = true;
        }
        currentMission.finishPoint.SetActive(false);

        // passenger
        passengerHealth = currentMission.passenger.GetComponent<CharacterHealth>();
        // A passenger left dead by an earlier mission is revived with OnResurect before it is used
        // again.
        if (passengerHealth.Health <= 0)
        {
            currentMission.passenger.GetComponent<AICharacterControl>().OnResurect();
        }
        // Unlike the taxi and ambulance missions, this does not set stay or switch off the
        // NavMeshAgent.
        currentMission.passenger.GetComponent<AiHuman>().enabled = false;
        currentMission.passenger.GetComponent<CitizenCustomizerType>().enabled = true;

        if (!currentMission.passengerInitPoint)
        {
            randomPassengerInitPoint = true;
            currentMission.passengerInitPoint = pointsList.propPoints[randomStartNum];
        }

        currentMission.passenger.transform.position = currentMission.passengerInitPoint.position;
        currentMission.passenger.transform.rotation = currentMission.passengerInitPoint.rotation;

        started = true;

        currentMission.passenger.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // passengerHealth is set to null right away, so the start point is activated only once per
        // death.
        if (passengerHealth && passengerHealth.Health <= 0)
        {
            passengerHealth = null;
            currentMission.startPoint.SetActive(true);
        }
    }

    public void MissionCompleted()
    {
        GetComponent<MissionManager>().MissionCompleted(currentMission.rewardAmount);

DisableCurrentMissionObjects();
        passengerHealth = null;
        started = false;
        captured = false;

        GetComponent<MissionManager>().countdownBar.parent.gameObject.SetActive(false);
        // Advancing the counter makes the next Begin pick the next unit.
        PlayerPrefs.SetInt("Police", PlayerPrefs.GetInt("Police",0) + 1);
    }

    public void MissionFailed()
    {
        GetComponent<MissionManager>().MissionFailed();
        DisableCurrentMissionObjects();
        passengerHealth = null;
        started = false;
        captured = false;
    }

    void DisableCurrentMissionObjects()
    {
    
        // The start point is always deactivated and never cleared, because it always comes from
        // the inspector.
        currentMission.startPoint.SetActive(false);
        currentMission.startPoint.GetComponent<MeshRenderer>().enabled = true;

        if (randomFinishPoint)
        {
            Destroy(currentMission.finishPoint.GetComponent<PointPolice>());
        }
        currentMission.finishPoint.SetActive(false);
        currentMission.finishPoint.GetComponent<MeshRenderer>().enabled = true;

        GetComponent<MissionManager>().bar.parent.gameObject.SetActive(false);

        currentMission.passenger.SetActive(false);

        if (FindObjectOfType<RCC_Camera>() && FindObjectOfType<RCC_Camera>().playerCar.GetComponent<DriverPolice>())
        {
            GameObject[] objs = FindObjectOfType<RCC_Camera>().playerCar.GetComponent<DriverPolice>().blinks;

            foreach (GameObject p in objs)
            {
                p.SetActive(false);
            }
        }

        // Clearing the randomly chosen finish comes after it has been deactivated above, so the
        // next Begin can draw a new one.
        if (randomFinishPoint)
        {
            currentMission.finishPoint = null;
        }

        if (randomPassengerInitPoint)
        {
            currentMission.passengerInitPoint = null;
        }
    }
}
