using UnityEngine;

/// <summary>
/// Marks a field that the inspector shows but does not let anyone edit; the value is set by code.
/// </summary>
public class ShowOnlyAttribute : PropertyAttribute
{
}
