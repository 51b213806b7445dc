/*
 * Firefighter mission component. MissionManager calls its Begin, whose body is empty.
 */
using UnityEngine;

public class MissionFirefighter : MonoBehaviour
{

    void Start()
    {
       
    }

    public void Begin()
    {
    }
}
