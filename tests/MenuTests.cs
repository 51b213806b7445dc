/*
 * Drives the menu and the city scene frame by frame and checks object state or the console lines
 * that an action writes. The menu tests press Play and More on menus built for each market; the
 * city tests move the car or wait one frame for the minimap and music to react.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void PlayShowsTheLoadingScreenAndTheAdThenLoadsTheGameScene()
    {
        MainMenu menu = MenuScene.Build(Market.GooglePlay);
        Engine.Frame();

        string printed = Printed(menu.OnBtnPlay);

        Assert.True(menu.loading.activeSelf);
        // Carriage returns are removed so the line endings compare the same on every platform.
        Assert.Equal("Ad: Loading\nLoad scene: City\n", printed.Replace("\r", ""));
        // This uses Object's bool conversion, which is false once LoadScene has destroyed the
        // menu.
        Assert.False(menu);
    }

    [Theory]
    [InlineData(Market.GooglePlay, true, "Open URL: market://search?q=pub:Example\n")]
    [InlineData(Market.Amazon, false, "Open URL: amzn://apps/android?showAll=1&p=com.example.city\n")]
    [InlineData(null, false, "")]
    public void RateAndMoreFollowTheMarket(Market? market, bool rateShown, string moreOpens)
    {
        MainMenu menu = MenuScene.Build(market);
        Engine.Frame();

        Assert.Equal(rateShown, menu.btnRate.activeSelf);
        Assert.Equal(moreOpens, Printed(menu.OnBtnMore).Replace("\r", ""));
    }

    [Fact]
    public void MiniMapFollowsTheTurnedPlayer()
    {
        CityScene city = new CityScene(Mission.taxi);
        Engine.Frame();
        city.car.transform.position = new Vector3(40, 2, 70);
        city.car.transform.rotation = Quaternion.Euler(0, 30, 0);
        // A second frame lets Update follow the car's new position and turn.
        Engine.Frame();

        // The indicator is expected 300 above the car and the camera 600 above it, both turned to
        // (90, the car's yaw, 0).
        Assert.Equal(new Vector3(40, 300, 70), city.miniMap.playerIndicatorTransform.position);
        Assert.Equal(new Vector3(40, 600, 70), city.miniMap.miniMapCamera.position);
        Assert.Equal(new Vector3(90, 30, 0), city.miniMap.playerIndicatorTransform.eulerAngles);
        Assert.Equal(new Vector3(90, 30, 0), city.miniMap.miniMapCamera.eulerAngles);
    }

    [Fact]
    public void MusicPlaysATrackFromTheList()
    {
        CityScene city = new CityScene(Mission.taxi);
        Engine.Frame();

        Assert.Contains(city.music.clip, city.music.GetComponent<MusicPlayer>().music);
        Assert.True(city.music.isPlaying);
    }
}
