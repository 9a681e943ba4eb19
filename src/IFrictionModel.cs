using UnityEngine;

namespace PELLANOR.WheelController3D
{
    /// <summary>
    /// Tire friction model that a wheel steps once per physics update, updating its spin W and setting
    /// Fx, Sy and Fy (Sx too when there is no grip).
    /// </summary>
    public interface IFrictionModel
    {
        void Step(float Tm, float Tb, float Vx, float Vy, ref float W, float L, float dt, float R, float I,
            AnimationCurve frictionCurve, float BCDEz, float kFx, float kFy, float kSx, float kSy, ref float Sx,
            ref float Sy, ref float Fx, ref float Fy, ref float Tcnt, float Spk,
            float SCircleCoeff, float SCircleShape, float gripMultiplier, float driftMultiplier);
    }
}
