/*
 * Pins a friction model's one-step output to fixed numbers and checks the wheel hit's collider.
 * Step builds a new model, runs it once from the given inputs with radius 0.3 and unit
 * coefficients, and returns the by-ref values; Near compares each with a tolerance that grows with
 * the expected size.
 */
using System;
using UnityEngine;
using Xunit;

namespace PELLANOR.WheelController3D.Tests
{
    public class Tests
    {
        private static (float W, float Sx, float Sy, float Fx, float Fy) Step(float Tm, float Tb, float Vx,
            float Vy, float W, float L, float dt = 0.01f, float I = 1f, float grip = 1f, float drift = 1f)
        {
            IFrictionModel model = new TestFrictionModel();
            // Sx starts at 5, not 0, so an exact 0 read back afterwards shows the step wrote it.
            float Sx = 5f, Sy = 0f, Fx = 0f, Fy = 0f, Tcnt = 0f;
            model.Step(Tm, Tb, Vx, Vy, ref W, L, dt, 0.3f, I, null, 0f, 1f, 1f, 1f, 1f, ref Sx, ref Sy, ref Fx,
                ref Fy, ref Tcnt, 0f, 1f, 1f, grip, drift);
            return (W, Sx, Sy, Fx, Fy);
        }

        private static void Near(double expected, float actual)
        {
            // Tolerance is |expected|·1e-5 + 1e-4: about 0.0788 for 7869.3868 and 1e-4 for 0, so
            // zero checks stay strict.
            Assert.Equal(expected, actual, Math.Abs(expected) * 1e-5 + 1e-4);
        }

        [Fact]
        public void StepBringsWheelToRoadSpeedWithMultipliers()
        {
            var r = Step(100f, 0f, 10f, 1f, 30f, 5000f, grip: 2f, drift: 0.5f);
            Near(33.333333, r.W);
            Near(-1555.5556, r.Fx);
            Near(0.04758828, r.Sy);
            Near(-3934.6934, r.Fy);
            // Brake torque on a wheel and road that are both at rest must give no force.
            r = Step(0f, 100f, 0f, 0f, 0f, 5000f);
            Near(0, r.Fx);
            Near(0, r.Fy);
        }

        [Fact]
        public void GripFollowsLoadAndBrakeAndCapsTraction()
        {
            var r = Step(0f, 41f, 0f, 0f, 100f, 5000f);
            Near(5414.2604, r.Fx);
            Near(0, r.Fy);
            Near(83.347219, r.W);
            r = Step(0f, 42f, 0f, 0f, -100f, 20000f);
            Near(-13355.218, r.Fx);
            Near(-59.514347, r.W);
            // Negative load: besides Fx, both slips must come back exactly 0.
            r = Step(0f, 0f, 0f, 1f, 0f, -20000f);
            Near(60595.770, r.Fx);
            Assert.Equal(0f, r.Sx);
            Assert.Equal(0f, r.Sy);
        }

        [Theory]
        [InlineData(-0.4f, 0.4f, 0.375f)]
        [InlineData(0.2f, -1f, -0.2f)]
        [InlineData(0f, 10f, 1f)]
        [InlineData(0f, -10f, -1f)]
        public void LateralSlipIsClampedAndFullForceOpposesIt(float Vx, float Vy, float Sy)
        {
            var r = Step(0f, 0f, Vx, Vy, 0f, 5000f);
            Near(Sy, r.Sy);
            // All four rows expect the same force size, signed opposite to Sy.
            Near(-Math.Sign(Sy) * 7869.3868, r.Fy);
        }

        [Fact]
        public void StepAndInertiaBelowTheirFloorsAreRaised()
        {
            var r = Step(0f, 0f, 0f, 0.001f, 1f, 5000f, dt: 5e-6f, I: 5e-5f);
            Near(33.333333, r.Fx);
            Near(0.2, r.Sy);
        }

        [Fact]
        public void WheelHitGivesItsColliderOrNull()
        {
            Assert.Null(new AdditionalEventsWheelHit().collider);
            var collider = new Collider();
            // Same checks identity: collider gives back the very instance held in raycastHit.
            Assert.Same(collider, new AdditionalEventsWheelHit { raycastHit = new RaycastHit { collider = collider } }.collider);
        }
    }
}
