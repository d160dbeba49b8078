using UnityEngine;

/// <summary>
/// Marks a character that can be shot; switched off when the character is killed or grabbed.
/// </summary>
public class Shootable : MonoBehaviour
{
}
