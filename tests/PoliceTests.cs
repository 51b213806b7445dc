/*
 * Police jobs need the suspect downed before the car reaching the start captures it. The finish
 * pays only for a captured suspect, and the next begin revives a suspect killed in a failed job.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

public class PoliceTests : SceneTest
{
    [Fact]
    public void TheSuspectDownIsTakenInAndBroughtToTheFinish()
    {
        CityScene city = BeginJob(Mission.police);
        GameObject start = city.police.currentMission.startPoint;
        GameObject finish = city.police.currentMission.finishPoint;

        city.citizen.GetComponent<CharacterHealth>().Health = 0;
        Engine.Frame();
        // Downing the suspect leaves the start active; capture waits for the car to arrive.
        Assert.True(start.activeSelf);

        city.Drive(start);
        Assert.True(city.police.captured);
        Assert.False(city.citizen.activeSelf);
        Assert.False(start.activeSelf);
        Assert.True(finish.activeSelf);

        city.Drive(finish);
        Assert.Equal("Earned 200 coins", city.manager.rewardText.text);
        Assert.Equal("Coins: 300", city.manager.moneyText.text);
        // Prefs were cleared in SceneTest, so one completion reads 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Police", 0));
    }

    [Fact]
    public void TheFinishWantsACapturedSuspect()
    {
        CityScene city = BeginJob(Mission.police);
        GameObject finish = city.police.currentMission.finishPoint;
        // The finish is switched on by hand, with no capture made.
        finish.SetActive(true);

        city.Drive(finish);

        Assert.False(city.manager.missionCompletedGui.activeSelf);
        Assert.True(city.police.started);
    }

    [Fact]
    public void TheNextBeginRevivesASuspectKilledBefore()
    {
        CityScene city = BeginJob(Mission.police);
        CharacterHealth health = city.citizen.GetComponent<CharacterHealth>();
        health.Health = 0;
        Engine.Frame();
        city.manager.CurrentMissionFailed();

        PressStartWorking();

        // The revived suspect has full health and the start is inactive again.
        Assert.Equal(health.MaxHealth, health.Health);
        Assert.False(city.police.currentMission.startPoint.activeSelf);
    }
}
