// Stand-in for the Unity engine: SerializeField, marks a private field as saved and shown.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
