using UnityEngine;

/// <summary>
/// Marks a field that the inspector shows but does not let be edited; it is set by code.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute
{
}
