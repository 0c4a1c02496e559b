/*
 * Forwards trigger enter, stay and exit messages and CharacterController hits to delegates that
 * other code assigns, skipping each one left unset. Hits with objects tagged Ground are dropped
 * before onHitAction runs. The collision message handlers are empty, so collisions on this object
 * reach no delegate.
 */
using System;

namespace UnityEngine
{
    public class TriggerEvent : MonoBehaviour
    {
        public int id;
        public float lastStayTime = 0;
        public float TriggerStayInterval = 1;
        public Action<Collider> onEnterAction;
        public Action<Collider> onStayAction;
        public Action<Collider> onExitAction;
        public Action<ControllerColliderHit> onHitAction;

        private void OnTriggerEnter(Collider other)
        {
            if (onEnterAction != null)
            {
                onEnterAction(other);
            }
        }

        /// <summary>
        /// Unity calls this on each physics step while the colliders overlap.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            if (onStayAction != null)
            {
                onStayAction(other);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (onExitAction != null)
            {
                onExitAction(other);
            }
        }

        /// <summary>
        /// Unity sends this when a CharacterController on this object collides during a move;
        /// contacts with objects tagged Ground return before any delegate is called.
        /// </summary>
        private void OnControllerColliderHit(ControllerColliderHit other)
        {
            if (other.gameObject.tag == "Ground")
            {
                return;
            }

            if (onHitAction != null)
            {
                if (other.gameObject.tag == "Ground")
                {
                    return;
                }
                onHitAction(other);
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
        }

        private void OnCollisionStay(Collision collision)
        { }

        private void OnCollisionExit(Collision collision)
        {  }
    }
}
