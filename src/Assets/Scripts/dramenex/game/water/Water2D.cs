/*
 * Drives a wave surface as two parallel arrays, column heights and velocities, laid across the
 * collider's width. initialize reads the renderer's material, makes the splash if none is
 * assigned, takes the collider bounds and sizes the arrays. ObjectEnteredWater adds force to the
 * columns near an entry point and can move and play the one splash it reuses. FixedUpdate then
 * moves each column as a damped spring and passes height differences between neighbours.
 * DestroyWater nulls the arrays; both other methods check for that, so the surface stops while
 * splashes still play.
 */
using UnityEngine;
using dramenex.core;

namespace dramenex.game.water
{
    /// <summary>
    /// The water surface: a row of spring columns along the top of the box collider, which settle each FixedUpdate.
    /// An object entering the water pushes the columns near it, and can play the splash made from the splash prefab.
    /// The renderer's material scrolls by uvAnimationSpeed.
    /// </summary>
    public class Water2D : BehaviourBase
    {
        public string waterSplash = "Prefabs/WaterSplash";
        public float columnWidth = 0.5f;
        public float springConstant = 0.02f;
        public float damping = 0.04f;
        public float spread = 0.05f;
        public Vector2 uvAnimationSpeed = new Vector2(12f, 0f);
        public Material waterMaterial;
        public GameObject instantiatedWaterSplash;

        /// <summary>
        /// Null until initialize and again after DestroyWater; while null there is no simulation.
        /// </summary>
        private float[] heights;
        private float[] velocities;
        /// <summary>
        /// Bounds is a struct, so this is a copy taken once; later moves of the collider are not
        /// seen here.
        /// </summary>
        private Bounds surface;

        public override void initialize()
        {
            // Renderer.material gives this renderer its own material instance, so the scrolling
            // below touches no other object using the same material.
            waterMaterial = GetComponent<Renderer>().material;
            if (instantiatedWaterSplash == null)
            {
                // Made once and reused for every entry, so a second splash moves the same particle
                // system.
                instantiatedWaterSplash = Instantiate(Resources.Load<GameObject>(waterSplash));
            }
            surface = GetComponent<BoxCollider2D>().bounds;
            // The count truncates, and one is added for the far edge: a 10-wide collider with
            // columnWidth 0.5 gives 20 + 1 = 21 columns.
            int count = (int)(surface.size.x / columnWidth) + 1;
            heights = new float[count];
            velocities = new float[count];
        }

        public void DestroyWater()
        {
            heights = null;
            velocities = null;
        }

        public void ObjectEnteredWater(Vector3 position, float force, int size, bool emitParticles, bool atSurface)
        {
            if (heights != null)
            {
                // Example: min.x -5 and position.x -3.2 give 1.8 / 0.5 = 3.6, truncated to column
                // 3. The cast rounds toward zero, so a point 0.4 left of the edge still maps to
                // column 0.
                int center = (int)((position.x - surface.min.x) / columnWidth);
                // This pushes size columns on each side, 2 * size + 1 in all; indices off either
                // end are skipped, so an entry near an edge pushes fewer columns.
                for (int i = center - size; i <= center + size; i++)
                {
                    if (i >= 0 && i < velocities.Length)
                    {
                        velocities[i] += force;
                    }
                }
            }
            if (emitParticles)
            {
                // atSurface puts the splash on the top of the bounds; otherwise it uses the
                // object's own y.
                instantiatedWaterSplash.transform.position = new Vector3(position.x, atSurface ? surface.max.y : position.y, position.z);
                instantiatedWaterSplash.GetComponent<ParticleSystem>().Play();
            }
        }

        protected override void FixedUpdate()
        {
            if (heights == null)
            {
                return;
            }
            for (int i = 0; i < heights.Length; i++)
            {
                // Spring step, not scaled by time. The height uses the velocity just updated: with
                // h 1, v 0, k 0.02 and d 0.04, v becomes -0.02 and h becomes 0.98.
                velocities[i] += -springConstant * heights[i] - damping * velocities[i];
                heights[i] += velocities[i];
            }
            // This runs after every height has moved. Each neighbour pair gets equal and opposite
            // changes, so the total velocity is unchanged: with heights 0 and 1 and spread 0.05,
            // the left column gains 0.05 and the right one loses 0.05.
            for (int i = 1; i < heights.Length; i++)
            {
                float delta = spread * (heights[i] - heights[i - 1]);
                velocities[i - 1] += delta;
                velocities[i] -= delta;
            }
        }

        protected override void Update()
        {
            if (waterMaterial != null)
            {
                // Multiplying by deltaTime makes uvAnimationSpeed an offset per second.
                waterMaterial.mainTextureOffset += uvAnimationSpeed * Time.deltaTime;
            }
        }
    }
}
