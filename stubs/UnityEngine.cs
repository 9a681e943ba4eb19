// Stand-in for Unity's engine types, only the members that src/ uses; not the engine.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Abs(float f) => MathF.Abs(f);

        public static float Exp(float power) => MathF.Exp(power);

        public static float Atan(float f) => MathF.Atan(f);
    }

    /// <summary>
    /// A raycast's result: the collider hit, null when none was.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public class Collider
    {
    }

    public class AnimationCurve
    {
    }

    public struct Vector2
    {
    }
}
