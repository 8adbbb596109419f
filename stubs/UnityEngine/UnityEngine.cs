// A plain stand-in for the Unity engine's UnityEngine assembly, so that the library builds and runs outside Unity.
// It holds only the types that src/ names; the library takes typeof() of them and reads the attributes, so they stay empty.
using System;

namespace UnityEngine
{
    public class Object
    {
    }

    public struct Vector2
    {
    }

    public struct Vector3
    {
    }

    public struct Vector4
    {
    }

    public struct Rect
    {
    }

    public struct Quaternion
    {
    }

    public struct Matrix4x4
    {
    }

    public struct Color
    {
    }

    public struct Color32
    {
    }

    public struct LayerMask
    {
    }

    public class AnimationCurve
    {
    }

    public class Gradient
    {
    }

    public class RectOffset
    {
    }

    public class GUIStyle
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
