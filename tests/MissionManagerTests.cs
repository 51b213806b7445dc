/*
 * Checks that the StartWorking button begins only the scene's job, and only once, and that
 * completing a job shows the reward and adds it to the coins saved in PlayerPrefs. Each test
 * builds a fresh city, runs frames, then reads the manager's GUI texts and the stored save.
 */
using MalbersAnimations.Selector;
using MalbersAnimations.Utilities;
using UnityEngine;
using Xunit;

public class MissionManagerTests : SceneTest
{
    [Fact]
    public void StartWorkingBeginsTheScenesJobOnce()
    {
        // The police job is begun, and the taxi job, which has a component on the same desk, must
        // stay idle.
        CityScene city = BeginJob(Mission.police);
        Assert.True(city.police.started);
        Assert.False(city.taxi.started);

        // A second Begin would put the suspect back at its spawn point.
        city.citizen.transform.position = new Vector3(7, 0, 7);
        // No new press, so GetButtonDown stays false in this frame.
        Engine.Frame();
        Assert.Equal(new Vector3(7, 0, 7), city.citizen.transform.position);
    }

    [Fact]
    public void CompletionShowsTheRewardAndAddsItToTheSavedCoins()
    {
        CityScene city = new CityScene(Mission.taxi);
        Engine.Frame();

        // A reward of 50 on top of the 100 saved by CityScene gives 150.
        city.manager.MissionCompleted(50);

        Assert.True(city.manager.missionCompletedGui.activeSelf);
        Assert.Equal("Earned 50 coins", city.manager.rewardText.text);
        Assert.Equal("Coins: 150", city.manager.moneyText.text);
        // The save is read back through the same XML form that wrote it.
        Assert.Equal(150, MalbersTools.Deserialize<SelectorSave>(PlayerPrefs.GetString("SaveSelectorDataCharF")).Coins);
    }

    [Fact]
    public void WithNoSelectorSaveTheRewardShowsAndNothingIsStored()
    {
        CityScene city = new CityScene(Mission.taxi);
        // This clears the save after the constructor wrote it and before the first frame.
        PlayerPrefs.DeleteAll();
        Engine.Frame();

        city.manager.MissionCompleted(50);

        Assert.Equal("Earned 50 coins", city.manager.rewardText.text);
        // With no save, the money text is never filled in.
        Assert.Equal("", city.manager.moneyText.text);
        Assert.False(PlayerPrefs.HasKey("SaveSelectorDataCharF"));
    }
}
