using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The city's points that the jobs pick from at random: stopPoints for the cars, and propPoints,
/// lined up with them, for the people and cargo.
/// </summary>
public class PointsList : MonoBehaviour
{
    public List<GameObject> stopPoints;
    public List<Transform> propPoints;
}
