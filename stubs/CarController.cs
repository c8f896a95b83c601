// Stand-in for the car controller package (RCCCarControllerV2, RCCAICarController), written for
// this project: the fields the scripts set and read. No physics: speed is what the example sets.
using UnityEngine;

/// <summary>The player's car.</summary>
public class RCCCarControllerV2 : MonoBehaviour
{
    /// <summary>The player car in play, set when its object wakes.</summary>
    public static RCCCarControllerV2 instance;
    public float boostInput = 1;
    public float engineTorque;
    public float speed;

    void Awake() => instance = this;
}

/// <summary>A rival car driven by the AI.</summary>
public class RCCAICarController : MonoBehaviour
{
    public int currentWaypoint;
}
