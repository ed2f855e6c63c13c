/*
 * Destroys the GameObject of any 3D collider entering this trigger; 2D physics never calls it.
 */
using UnityEngine;

namespace dramenex.game.water
{
    public class DestroyObjectOnTrigger : MonoBehaviour
    {

        void OnTriggerEnter(Collider _collider)
        {
            GameObject.Destroy(_collider.gameObject);
        }
    }
}
