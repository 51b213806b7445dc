/*
 * Tracks a wanted level. Pedestrian kills, car explosions and cop kills raise one offence score
 * through DangerousLevelUp, which updates the stars and the siren and tries to spawn a cop. If no
 * cop can be spawned, the increase is undone. Awake sets the static Instance so other scripts can
 * report offences.
 */
using UnityEngine;

public class Offence : MonoBehaviour
{
    public GameObject[] stars;

    public AudioSource sirenFX;

    public static Offence Instance;

    /// <summary>
    /// These counters only go up; nothing in this class reads them.
    /// </summary>
    int pedastrianKilled = 0;
    int carsExploded = 0;
    int copsKilled = 0;

    int currentOffenceLevel = 0;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        ShowStars(0);  
    }

    public void PedastrianKilled()
    {
        pedastrianKilled++;
        DangerousLevelUp(1);
    }

    public void CarsExploded()
    {
        carsExploded++;
        DangerousLevelUp(1);
    }

    public void CopsKilled()
    {
        copsKilled++;
        // A cop kill counts twice as much as the other offences.
        DangerousLevelUp(2);
    }

    /// <summary>
    /// Example: level 1 plus 1 gives 2, which shows one star, and CreateCop tries a tier-0 cop. If
    /// all 20 tries fail, the level goes back to 1 and the stars back to 0.
    /// </summary>
    void DangerousLevelUp(int amount)
    {
        currentOffenceLevel += amount;
        CheckStars();
        if (!CreateCop())
        {
            DangerousLevelDown(amount);
        }
    }

    public void DangerousLevelDown(int amount)
    {
        currentOffenceLevel -= amount;
        // The score is kept between 0 and 100 only when it goes down; increases are not clamped.
        currentOffenceLevel = Mathf.Clamp(currentOffenceLevel, 0, 100);
        CheckStars();
    }

    void CheckStars()
    {
        // A level of 2, 4 or 6 and above shows 1, 2 or 3 stars.
        if (currentOffenceLevel >= 6)
        {
            ShowStars(3);
        }
        else if (currentOffenceLevel >= 4)
        {
            ShowStars(2);
        }
        else if (currentOffenceLevel >= 2)
        {
            ShowStars(1);
        }
        else
        {
            ShowStars(0);
        }
    }

    bool CreateCop()
    {
        // At 6 and above, every increase tries to spawn a tier-2 cop. Levels 4 and 2 are matched
        // exactly, so levels 0, 1, 3 and 5 return true without spawning, and the increase stays.
        if (currentOffenceLevel >= 6) 
        {
            // Up to ten nearby spawn tries come first, then up to ten far ones. The method returns
            // at the first success.
            for (int i = 0; i < 10; i++) 
                if (CreateAI.CREATE_AI.CreateAICopNear(2))
                {
                    return true;
                }
            for (int i = 0; i < 10; i++)
                if (CreateAI.CREATE_AI.CreateAICopFar(2))
                {
                    return true;
                }

            return false;
        }
        else if (currentOffenceLevel == 4)
        {
            for (int i = 0; i < 10; i++)
                if (CreateAI.CREATE_AI.CreateAICopNear(1))
                {
                    return true;
                }
            for (int i = 0; i < 10; i++)
                if (CreateAI.CREATE_AI.CreateAICopFar(1))
                {
                    return true;
                }
            return false;
        }
        else if (currentOffenceLevel == 2)
        {
            for (int i = 0; i < 10; i++)
                if (CreateAI.CREATE_AI.CreateAICopNear(0))
                {
                    return true;
                }
            for (int i = 0; i < 10; i++)
                if (CreateAI.CREATE_AI.CreateAICopFar(0))
                {
                    return true;
                }
            return false;
        }
        return true;
    }

    void ShowStars(int num)
    {
        foreach (GameObject p in stars)
        {
            p.SetActive(false);
        }
        // num can be as high as 3, so stars needs at least three entries.
        for (int i = 0; i < num; i++)
        {
            stars[i].SetActive(true);
        }

        // The siren stops at zero stars and plays whenever any star is shown. AudioSource.Play
        // restarts the clip each time the stars are updated.
        if (sirenFX)
        {
            if (num == 0)
            {
                sirenFX.Stop();
            }
            else
            {
                sirenFX.Play();
            }
        }
    }
}
