/*
 * Per-object data read by Buoyancy2D: floatinged opts in, floatingArea sizes the buoyant box
 * (drawn when selected), and inBuoyancy2d tracks water contact.
 */
using UnityEngine;

namespace dramenex.game.water
{
    public class WaterInObject : MonoBehaviour {

        public Vector3 floatingArea;
        public bool floatinged;
        public bool inBuoyancy2d;

        void OnDrawGizmosSelected()
        {
            Gizmos.DrawWireCube(transform.position, floatingArea);
        }
    }
}
