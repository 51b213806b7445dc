/*
 * Runs one truck delivery. Begin picks a mission unit using the saved "Truck" counter, shows the
 * finish stop (a random one if none is set), and takes the cargo object from the player car's
 * DriverTruck. MissionCompleted pays the reward, drops the cargo at its destination and detaches
 * it from the car. Both endings hide the finish and clear the randomly filled fields.
 */
using UnityEngine;

[System.Serializable]
public class MissionTruckUnit
{
    public GameObject finishPoint;
    public GameObject cargo;
    public Transform cargoDestPoint;
    public int rewardAmount;
}

public class MissionTruck : MonoBehaviour
{
    public MissionTruckUnit[] mission;
    public PointsList pointsList;
    public float neededTime;

    [HideInInspector]
    public MissionTruckUnit currentMission;
    [HideInInspector]
    public bool started;

    GameObject cargoInCar;
    int randomFinishNum;

    /// <summary>
    /// Flags for fields that Begin marked as random; cleanup sets those fields back to null.
    /// </summary>
    bool randomFinishPoint;
    bool randomCargoDestPoint;

    public void Begin()
    {
        int num = Mathf.Clamp(PlayerPrefs.GetInt("Truck",0), 0, mission.Length - 1);
        currentMission = mission[num];

        // This single number picks the finish stop now and, at completion, the propPoints entry
        // for the cargo, so the cargo lands at the prop point paired with the stop.
        randomFinishNum = Random.Range(0, pointsList.stopPoints.Count);

        randomFinishPoint = false;
        randomCargoDestPoint = false;

        // finish point
        if (!currentMission.finishPoint)
        {
            randomFinishPoint = true;
            currentMission.finishPoint = pointsList.stopPoints[randomFinishNum];
            currentMission.finishPoint.AddComponent<PointTruck>();
        }
        currentMission.finishPoint.SetActive(true);

        // cargo
        cargoInCar = FindObjectOfType<RCC_Camera>().playerCar.GetComponent<DriverTruck>().cargo;
        // Overwrites any cargo set in the inspector with the car's cargo, every time a mission
        // starts.
        currentMission.cargo = cargoInCar;


        started = true;
        
        // cargo dest
        if (!currentMission.cargoDestPoint)
        {
            randomCargoDestPoint = true;
        }
    }

    public void MissionCompleted()
    {
        GetComponent<MissionManager>().MissionCompleted(currentMission.rewardAmount);
        if (randomCargoDestPoint)
        {
            currentMission.cargoDestPoint = pointsList.propPoints[randomFinishNum];
        }
        // X and Z come from the destination, but the height is fixed at -0.9. Setting position and
        // rotation in world space before SetParent(null), which keeps world pose by default,
        // leaves the cargo at that spot once it is detached.
        currentMission.cargo.transform.position = new Vector3(currentMission.cargoDestPoint.position.x, -0.9f, currentMission.cargoDestPoint.position.z);
        currentMission.cargo.transform.rotation = currentMission.cargoDestPoint.rotation;
        currentMission.cargo.transform.SetParent(null);
        cargoInCar = null;

        DisableCurrentMissionObjects();
        started = false;

        GetComponent<MissionManager>().countdownBar.parent.gameObject.SetActive(false);
        PlayerPrefs.SetInt("Truck", PlayerPrefs.GetInt("Truck",0) + 1);
    }

    public void MissionFailed()
    {
        GetComponent<MissionManager>().MissionFailed();
        DisableCurrentMissionObjects();
        started = false;
    }

    void DisableCurrentMissionObjects()
    {
        currentMission.finishPoint.SetActive(false);
        // The finish is deactivated first, then its PointTruck is removed and the field cleared
        // only if it was chosen at random.
        if (randomFinishPoint)
        {
            Destroy(currentMission.finishPoint.GetComponent<PointTruck>());
            currentMission.finishPoint = null;
        }

        if (randomCargoDestPoint)
        {
            currentMission.cargoDestPoint = null;
        }

        GetComponent<MissionManager>().bar.parent.gameObject.SetActive(false);
    }
}
