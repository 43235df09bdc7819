using UnityEngine;

/// <summary>
/// Empty component: the player's scripts only switch it on and off, and nothing reads more than
/// enabled.
/// </summary>
public class Addition_Movement : MonoBehaviour {
}
