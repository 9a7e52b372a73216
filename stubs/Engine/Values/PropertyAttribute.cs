// Stand-in for the Unity engine: PropertyAttribute, base of inspector field attributes.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of attributes that change how the inspector shows a field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
