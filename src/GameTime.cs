using UnityEngine;

/// <summary>
/// The time left in the level. Time and Health pickups add to it.
/// </summary>
public class GameTime : MonoBehaviour
{
    public float levelTimeRemaining;
}
