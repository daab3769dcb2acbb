using UnityEngine;

/// <summary>
/// The camera that follows the car. HealthManager clears target to stop the follow at the end of a
/// run.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
    public Transform target;
}
