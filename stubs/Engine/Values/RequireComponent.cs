// Stand-in for the Unity engine: RequireComponent, components AddComponent adds first.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The component types that must be on the same object; AddComponent adds those missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
