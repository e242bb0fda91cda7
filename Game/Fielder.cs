using UnityEngine;

/// <summary>
/// One fielder of the in-match side; InGamecontroller keeps them in its Fielders array.
/// </summary>
public class Fielder : MonoBehaviour
{
}
