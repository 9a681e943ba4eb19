using UnityEngine;

namespace PELLANOR.WheelController3D
{
    /// <summary>
    /// Same as WheelHit but with the extra bool to mark whether event actually contains a collision.
    /// </summary>
    public struct AdditionalEventsWheelHit
    {
        public bool isValid;
        public RaycastHit raycastHit;
        /// <summary>
        /// Returns null when no collision was recorded, since the default RaycastHit has no
        /// collider.
        /// </summary>
        public Collider collider => raycastHit.collider;
    }
}
