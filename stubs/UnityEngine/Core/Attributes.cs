// Stand-in for UnityEngine's SerializeField attribute: marks private fields that prefabs and Instantiate copy.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
