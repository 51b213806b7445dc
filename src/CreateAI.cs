using UnityEngine;

/// <summary>
/// Sends cops for the wanted level: cops holds the cop for one, two and three stars, and each call
/// places a copy of one at a spawn point drawn at random, near the player or far from it.
/// </summary>
public class CreateAI : MonoBehaviour
{
    public static CreateAI CREATE_AI;

    public GameObject[] cops;
    public Transform[] spawnPoints;
    public Transform player;
    public float nearDistance;

    void Awake()
    {
        CREATE_AI = this;
    }

    public bool CreateAICopNear(int level)
    {
        return CreateAICop(level, true);
    }

    public bool CreateAICopFar(int level)
    {
        return CreateAICop(level, false);
    }

    // One draw: false when the drawn spawn point is not on the wanted side of nearDistance, or there
    // is none, so the caller draws again.
    bool CreateAICop(int level, bool near)
    {
        if (spawnPoints.Length == 0)
        {
            return false;
        }

        Transform spawnPoint = spawnPoints[Random.Range(0, spawnPoints.Length)];
        if ((Vector3.Distance(spawnPoint.position, player.position) <= nearDistance) != near)
        {
            return false;
        }

        Instantiate(cops[level], spawnPoint.position, spawnPoint.rotation);
        return true;
    }
}
