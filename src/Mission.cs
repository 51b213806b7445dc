/// <summary>
/// The job types that MissionManager sends the StartWorking button to.
/// </summary>
public enum Mission
{
    taxi,
    police,
    truck,
    firefighter,
    ambulance
}
