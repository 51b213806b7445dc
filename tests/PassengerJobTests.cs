/*
 * Runs taxi and ambulance jobs begun through BeginJob and drives the car to their points. Reaching
 * the start hides the citizen and the start and shows the finish. Reaching the finish pays the
 * reward, puts the citizen back at the prop point paired with the finish, and removes PointTaxi.
 * Other tests cover a patient dying, a foreign collider at a point, and start and finish
 * differing.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

public class PassengerJobTests : SceneTest
{
    [Fact]
    public void TaxiPicksThePassengerUpAndDropsItAtTheFinish()
    {
        CityScene city = BeginJob(Mission.taxi);
        GameObject start = city.taxi.currentMission.startPoint;
        GameObject finish = city.taxi.currentMission.finishPoint;

        city.Drive(start);
        Assert.False(city.citizen.activeSelf);
        Assert.False(start.activeSelf);
        Assert.True(finish.activeSelf);

        city.Drive(finish);
        Assert.Equal("Earned 100 coins", city.manager.rewardText.text);
        // After a 100 coin reward the shown total reads 200.
        Assert.Equal("Coins: 200", city.manager.moneyText.text);
        Assert.True(city.citizen.activeSelf);
        // stopPoints and propPoints are parallel lists, so the finish's index picks the citizen's
        // drop spot.
        Assert.Equal(city.points.propPoints[city.points.stopPoints.IndexOf(finish)].position, city.citizen.transform.position);
        Assert.True(city.citizen.GetComponent<AiHuman>().enabled);
        Assert.Null(finish.GetComponent<PointTaxi>());

        // Pressing StartWorking again moves the taxi on to mission[1].
        PressStartWorking();
        Assert.Same(city.taxi.mission[1], city.taxi.currentMission);
    }

    [Fact]
    public void AmbulancePatientDyingFailsTheJobOnce()
    {
        CityScene city = BeginJob(Mission.ambulance);
        GameObject start = city.ambulance.currentMission.startPoint;

        city.citizen.GetComponent<CharacterHealth>().Health = 0;
        // One frame lets the job see the dead patient.
        Engine.Frame();
        Assert.True(city.manager.missionFailedGui.activeSelf);
        Assert.False(start.activeSelf);
        Assert.False(city.ambulance.started);

        city.manager.missionFailedGui.SetActive(false);
        // A further frame leaves the hidden screen off, so the failure is raised once and not on
        // each frame.
        Engine.Frame();
        Assert.False(city.manager.missionFailedGui.activeSelf);
    }

    [Fact]
    public void AnotherCarAtThePointChangesNothing()
    {
        CityScene city = BeginJob(Mission.ambulance);
        GameObject start = city.ambulance.currentMission.startPoint;

        // A collider on an object other than the player's car must not trigger the point.
        start.SendMessage("OnTriggerEnter", new GameObject("OtherCar").AddComponent<Collider>());

        Assert.True(city.citizen.activeSelf);
        Assert.True(start.activeSelf);
        Assert.False(city.ambulance.currentMission.finishPoint.activeSelf);
    }

    [Fact]
    public void StartAndFinishAreNeverTheSameStopPoint()
    {
        CityScene city = BeginJob(Mission.taxi);
        // Ending the first job lets each loop round begin a fresh one.
        city.taxi.MissionFailed();
        // With a stop point removed, fewer places remain to pick from across the 20 rounds.
        city.points.stopPoints.RemoveAt(2);

        for (int i = 0; i < 20; i++)
        {
            // Setting manager.mission before each press chooses which job StartWorking begins.
            city.manager.mission = Mission.taxi;
            PressStartWorking();
            Assert.True(city.taxi.currentMission.startPoint.activeSelf);
            Assert.NotSame(city.taxi.currentMission.startPoint, city.taxi.currentMission.finishPoint);
            city.taxi.MissionFailed();

            city.manager.mission = Mission.ambulance;
            PressStartWorking();
            Assert.True(city.ambulance.currentMission.startPoint.activeSelf);
            Assert.NotSame(city.ambulance.currentMission.startPoint, city.ambulance.currentMission.finishPoint);
            city.ambulance.MissionFailed();
        }
    }
}
