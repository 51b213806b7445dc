/*
 * Truck jobs: reaching the finish drops the cargo off the car at the finish's prop point, pays 80
 * and records a delivery under "Truck". Failing shows the failed screen, and either way the finish
 * loses PointTruck.
 */
using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
    [Fact]
    public void TheCargoIsLeftAtTheDestination()
    {
        CityScene city = BeginJob(Mission.truck);
        GameObject finish = city.truck.currentMission.finishPoint;
        GameObject cargo = city.car.GetComponent<DriverTruck>().cargo;
        // The finish's index in stopPoints picks the matching prop point.
        Vector3 destination = city.points.propPoints[city.points.stopPoints.IndexOf(finish)].position;

        city.Drive(finish);

        // x and z come from the prop point and the height is fixed at -0.9.
        Assert.Equal(new Vector3(destination.x, -0.9f, destination.z), cargo.transform.position);
        // The cargo is detached from the car.
        Assert.Null(cargo.transform.parent);
        Assert.Equal("Earned 80 coins", city.manager.rewardText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck", 0));
        Assert.Null(finish.GetComponent<PointTruck>());
    }

    [Fact]
    public void AbandoningShowsTheFailedScreenAndTakesThePointOff()
    {
        CityScene city = BeginJob(Mission.truck);
        GameObject finish = city.truck.currentMission.finishPoint;

        // The failure is raised directly, without any driving.
        city.manager.CurrentMissionFailed();

        Assert.True(city.manager.missionFailedGui.activeSelf);
        Assert.False(finish.activeSelf);
        Assert.Null(finish.GetComponent<PointTruck>());
    }
}
