// Stand-in for the ad service, which is not rebuilt: it prints where an ad would show.
using System;
using UnityEngine;

public enum Market { GooglePlay, Amazon }

public enum Location { Loading, MissionEnd }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public Market market;

    void Awake()
    {
        Instance = this;
    }

    public void ShowAds(Location location)
    {
        Console.WriteLine("Ad: " + location);
    }
}
