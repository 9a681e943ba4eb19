using System;
using UnityEngine;

namespace PELLANOR.WheelController3D
{
    [Serializable]
    public class TestFrictionModel : IFrictionModel
    {
        private Vector2 _combinedSlip;
        private Vector2 _slipDir;

        public void Step(float Tm, float Tb, float Vx, float Vy, ref float W, float L, float dt, float R, float I,
            AnimationCurve frictionCurve, float BCDEz, float kFx, float kFy, float kSx, float kSy, ref float Sx,
            ref float Sy, ref float Fx, ref float Fy, ref float Tcnt, float Spk,
            float SCircleCoeff, float SCircleShape, float gripMultiplier, float driftMultiplier)
        {
            // Floors dt because it divides in the slip torque and low-speed slip formulas, so a
            // zero step would produce infinity.
            if (dt < 1e-5f)
            {
                dt = 1e-5f;
            }

            if (I < 1e-4f)
            {
                I = 1e-4f;
            }

            L = Mathf.Clamp(L, -1.5e4f, 1.5e4f);
            // Grip saturates with load: L=5000 gives 12000*(1-e^-0.6), about 5414.
            float D = 12000f * (1 - Mathf.Exp(-1.2e-4f * L)); // Longitudinal Peak Factor
            if (Tb > 41f)
            {
                D = 16000f * (1 - Mathf.Exp(-1.2e-4f * L));
            }

            float D2 = 20000f * (1 - Mathf.Exp(-1e-4f * L)); // Lateral Peak Factor
            float absVx = Mathf.Abs(Vx);

            // Wheel Speed
            W += Tm / I * dt;
            // Flips brake torque so it opposes the current spin direction; it can stop the wheel but
            // never spin it the other way.
            Tb *= (W > 0 ? -1.0f : 1.0f);
            W += Mathf.Clamp(Tb / I * dt, -Mathf.Abs(W), Mathf.Abs(W));


            // Wheel slip
            float T = D * R;
            // Torque that would bring the wheel to road speed (Vx/R) within this step.
            float Sx0 = ((W - Vx / R) * I) / dt;
            // Caps that torque at the grip limit D*R, so the wheel only keeps excess spin when
            // grip saturates.
            Sx0 = Sx0 < -T ? -T : Sx0 > T ? T : Sx0;
            W -= Sx0 / I * dt;
            Fx = Sx0 / R;

            // Slip Angle
            if (D < 0.001f)
            {
                Sx = 0.0f;
            }

            if (absVx > 0.3)
            {
                Sy = Mathf.Atan(Vy / absVx) * Mathf.Rad2Deg;
                Sy = Sy / 120f; // normalize so max slip angle = 1.0f
            }
            else
            {
                // Below 0.3 speed, atan of Vy/absVx is unstable, so slip comes from lateral speed
                // instead.
                Sy = Vy * (0.002f / dt);
            }

            Sy = Sy < -1f ? -1f : Sy > 1f ? 1f : Sy;
            float Sy1 = Sy < 0 ? -1f : Sy > 0 ? 1f : 0f;

            // Uses only the sign of Sy, so lateral force is the full ±D2, or none without slip.
            Fy = -Sy1 * D2; // negative sign to push in opposite direction of sliding 
            if (D2 < 0.001f)
            {
                Sy = 0.0f;
            }

            Fx *= gripMultiplier;
            Fy *= driftMultiplier;
        }
    }
}
