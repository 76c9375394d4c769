using UnityEngine;

/// <summary>
/// Level timer component held by the gameplay and plough controllers.
/// </summary>
public class Timer : MonoBehaviour {
}
