using UnityEngine;

/// <summary>
/// Play button animation of the main menu, set in the inspector.
/// </summary>
public class VelsarioPlayAnimation : MonoBehaviour {
}
