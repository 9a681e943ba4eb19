/*
 * Steps a friction model four times with the wheel state carried between steps, printing spin and
 * forces each time, then prints whether a default and a built wheel hit give a collider.
 */
#:project ../src/TireFriction.csproj
using PELLANOR.WheelController3D;
using UnityEngine;

// Torque 300 drives a wheel of radius 0.3 under load 5000; road speed 10, sideways 1; dt 0.02.
IFrictionModel model = new TestFrictionModel();
// Declared outside the loop so each Step continues from the values the last one wrote.
float W = 0f, Sx = 0f, Sy = 0f, Fx = 0f, Fy = 0f, Tcnt = 0f;
for (int step = 1; step <= 4; step++)
{
    model.Step(300f, 0f, 10f, 1f, ref W, 5000f, 0.02f, 0.3f, 1.5f, null, 0f, 1f, 1f, 1f, 1f,
        ref Sx, ref Sy, ref Fx, ref Fy, ref Tcnt, 0f, 1f, 1f, 1f, 1f);
    Console.WriteLine($"step {step}: W={W:F3} Fx={Fx:F1} Fy={Fy:F1} Sy={Sy:F4}");
}

var hit = new AdditionalEventsWheelHit { isValid = true, raycastHit = new RaycastHit { collider = new Collider() } };
foreach (var e in new[] { new AdditionalEventsWheelHit(), hit })
{
    Console.WriteLine($"isValid={e.isValid} collider={(e.collider != null ? "present" : "null")}");
}
