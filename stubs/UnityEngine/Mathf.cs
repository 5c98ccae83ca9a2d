// Stand-in for the Unity engine (not rebuilt): Mathf.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float PingPong(float t, float length)
        {
            float r = t % (length * 2);
            if (r < 0)
            {
                r += length * 2;
            }
            return length - Math.Abs(r - length);
        }

        /// <summary>
        /// A critically damped spring toward target over about smoothTime seconds of Time.deltaTime,
        /// taking the short way round.
        /// </summary>
        public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float delta = (target - current) % 360;
            // A difference of exactly -180 stays -180 here and turns the negative way; Unity's
            // DeltaAngle gives +180 there.
            delta = delta > 180 ? delta - 360 : delta < -180 ? delta + 360 : delta;
            target = current + delta;

            float dt = Time.deltaTime;
            float omega = 2 / Math.Max(0.0001f, smoothTime);
            float x = omega * dt;
            float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float temp = (currentVelocity + omega * change) * dt;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if (target - current > 0 == output > target)
            {
                output = target;
                currentVelocity = 0;
            }
            return output;
        }
    }
}
