// Stand-in for UnityEngine's SerializeField attribute (Unity engine): marks private fields that JsonUtility serializes.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
