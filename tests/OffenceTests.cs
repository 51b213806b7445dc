/*
 * Checks that offences raise a wanted level, read as the number of active star objects, and that
 * reaching a star sounds the siren and places a cop when a spawn point allows it. Each test builds
 * a taxi city and runs one frame, then calls the offence methods directly and counts the stars.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OffenceTests : SceneTest
{
    readonly CityScene city;

    public OffenceTests()
    {
        city = new CityScene(Mission.taxi);
        Engine.Frame();
    }

    int Stars()
    {
        // The level is read only through which star objects are switched on.
        return city.offence.stars.Count(s => s.activeSelf);
    }

    [Fact]
    public void TwoPedestriansGiveOneStarAndACopNearThePlayer()
    {
        city.offence.PedastrianKilled();
        Assert.Equal(0, Stars());
        // The first kill leaves no star, so a star needs two pedestrian kills.
        city.offence.PedastrianKilled();

        Assert.Equal(1, Stars());
        Assert.True(city.offence.sirenFX.isPlaying);
        GameObject cop = Assert.Single(CityScene.Cops());
        Assert.Equal("Cop1(Clone)", cop.name);
        Assert.True(Vector3.Distance(cop.transform.position, city.car.transform.position) <= city.createAI.nearDistance);
    }

    [Fact]
    public void ACopKilledCountsTwoPoints()
    {
        // One cop kill reaches the star alone, so it weighs as much as two pedestrians.
        city.offence.CopsKilled();

        Assert.Equal(1, Stars());
        Assert.Single(CityScene.Cops());
    }

    [Fact]
    public void WithNoSpawnPointThePointsAreTakenBack()
    {
        // With an empty spawn array no cop can be placed, and the star and siren are reverted.
        city.createAI.spawnPoints = new Transform[0];

        city.offence.PedastrianKilled();
        city.offence.PedastrianKilled();

        Assert.Equal(0, Stars());
        Assert.False(city.offence.sirenFX.isPlaying);
        Assert.Empty(CityScene.Cops());
    }

    [Fact]
    public void SpawnPointsOnlyFarAwayStillBringACop()
    {
        // Only points named "SpawnFar" remain, so the cop must come from beyond nearDistance.
        city.createAI.spawnPoints = city.createAI.spawnPoints.Where(p => p.gameObject.name == "SpawnFar").ToArray();

        city.offence.PedastrianKilled();
        city.offence.PedastrianKilled();

        Assert.Equal(1, Stars());
        Assert.True(Vector3.Distance(Assert.Single(CityScene.Cops()).transform.position, city.car.transform.position) > city.createAI.nearDistance);
    }

    [Fact]
    public void TheLevelNeverGoesBelowNothing()
    {
        city.offence.PedastrianKilled();
        city.offence.PedastrianKilled();
        // Lowering by 5 from two points clamps at zero; two more kills then give exactly one star.
        city.offence.DangerousLevelDown(5);
        Assert.Equal(0, Stars());

        city.offence.PedastrianKilled();
        city.offence.PedastrianKilled();
        Assert.Equal(1, Stars());
    }
}
