// Stand-in for the Unity engine: marks the fields that Resources.Load fills from an asset.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field to be read from the serialized asset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
