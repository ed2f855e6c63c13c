using UnityEngine;
using System.Collections.Generic;

namespace dramenex.game.water
{
    /// <summary>
    /// This script simulates buoyancy for a 2D object floating on water.
    /// This script works by checking if any gameobject with a trigger collider that intersects the current gameobject's
    /// trigger collider also has a WaterInObject script marked as floating. Its floating area defines the part of it
    /// which is likely to be intersecting and useful for faking buoyancy force.
    /// Then a buoyancy force is simulated by adding a force gravitationally opposite to the surface of the water for as long as an
    /// object is intersecting the trigger collider.
    /// Further more, the drag force of the water is simulated by slowing an object based on current velocity and angular velocity.
    /// How to use: 
    /// - Attach this script to a gameobject with a box trigger collider at the location of where the water surface should be
    /// - Attach a WaterInObject script to objects with trigger colliders you want to simulate buoyancy
    /// - Size the floating area of the object preferably no larger than the collider of the object
    /// </summary>
    public class Buoyancy2D : MonoBehaviour
    {

        private BoxCollider2D myBoxCollider;
        private float gravity;

        public float dragCoefficent = 0.4f;
        public float angularDragCoefficent = 0.4f;
        public float buoyancyFactor = 0.001f;


        private List<Rigidbody2D> rigidbodiesUnderWater = new List<Rigidbody2D>();
        private List<Transform> transformsUnderWater = new List<Transform>();
        private List<WaterInObject> floatingObjectUnderWater = new List<WaterInObject>();

        void Start()
        {
            // The trigger must be a BoxCollider2D; any other collider leaves this null, and
            // FixedUpdate reads it unchecked.
            myBoxCollider = GetComponent<Collider2D>() as BoxCollider2D;
            gravity = Mathf.Abs(Physics.gravity.y);
        }

        void FixedUpdate()
        {
            // The top edge of the box is the water surface.
            float waterYLevel = myBoxCollider.bounds.max.y;

            // Index i names the same object in all three lists. Entries whose floatinged was
            // turned off stay listed but get no force.
            for (int i = rigidbodiesUnderWater.Count - 1; i >= 0; i--)
            {
                WaterInObject thisFloatingObject = floatingObjectUnderWater[i];
                if (thisFloatingObject.floatinged)
                {
                    Transform thisTransform = transformsUnderWater[i];
                    Vector3 thisFloatingArea = thisFloatingObject.floatingArea;
                    float areaMassDensity = thisFloatingArea.x * thisFloatingArea.y;
                    //simulates "Depth"
                    float currentRelativeHeight = (waterYLevel - (thisTransform.position.y - thisFloatingArea.y * 0.5f));
                    //simulates buoyancy controlled by depth of object
                    float multiplier = currentRelativeHeight / thisFloatingArea.y;
                    // Clamp01 holds the push at full strength once the area is wholly under;
                    // floatingArea.y must be nonzero. Example: area (2, 2), y 0, surface 0.5:
                    // bottom -1, depth 1.5, multiplier 0.75.
                    multiplier = Mathf.Clamp01(multiplier);
                    //the actual force
                    Rigidbody2D thisRigidbody2D = rigidbodiesUnderWater[i];
                    // With that example, buoyancyFactor 0.001, mass 1 and gravity 9.81: 0.75 ×
                    // 0.001 × 4 × 9.81 ≈ 0.029 upward; a heavier body gets proportionally less.
                    Vector3 BuoyancyAddedDragForce = Vector3.up * (multiplier) * buoyancyFactor * areaMassDensity / thisRigidbody2D.mass * gravity;
                    //simulates water viscosity
                    Vector3 contraryForce = -thisRigidbody2D.velocity * dragCoefficent * thisRigidbody2D.mass;
                    // Drag scales with velocity and mass and opposes motion in every direction,
                    // sideways included.
                    Vector3 totalForce = BuoyancyAddedDragForce + contraryForce;
                    Debug.DrawRay(thisTransform.position, contraryForce, Color.red);
                    Debug.DrawRay(thisTransform.position, BuoyancyAddedDragForce, Color.yellow);
                    //add it as a force
                    thisRigidbody2D.AddForce(totalForce);
                    //spin drag force
                    float totalRotationalForce = -thisRigidbody2D.angularVelocity * angularDragCoefficent;
                    // Angular drag is a torque against the current spin, with no mass term.
                    thisRigidbody2D.AddTorque(totalRotationalForce);
                }
            }
        }

        void OnTriggerEnter2D(Collider2D _collider)
        {
            WaterInObject thisFloatingObject = _collider.GetComponent<WaterInObject>();
            // Each WaterInObject is admitted once, and only while floatinged. Its object needs a
            // Rigidbody2D, because FixedUpdate uses the stored one unchecked.
            if (thisFloatingObject != null && thisFloatingObject.floatinged && !floatingObjectUnderWater.Contains(thisFloatingObject))
            {
                thisFloatingObject.inBuoyancy2d = true;
                rigidbodiesUnderWater.Add(_collider.GetComponent<Rigidbody2D>());
                transformsUnderWater.Add(_collider.transform);
                floatingObjectUnderWater.Add(thisFloatingObject);
            }
        }

        void OnTriggerExit2D(Collider2D _collider)
        {
            WaterInObject thisFloatingObject = _collider.GetComponent<WaterInObject>();
            // Exit does not check floatinged, so an object switched off while inside is still
            // removed. Removing by value keeps the lists aligned because each object was added
            // once.
            if (thisFloatingObject != null && floatingObjectUnderWater.Contains(thisFloatingObject))
            {
                thisFloatingObject.inBuoyancy2d = false;
                rigidbodiesUnderWater.Remove(_collider.GetComponent<Rigidbody2D>());
                transformsUnderWater.Remove(_collider.transform);
                floatingObjectUnderWater.Remove(thisFloatingObject);
            }
        }
    }
}
