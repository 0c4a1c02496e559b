/*
 * Forwards Unity's collision enter, stay and exit messages for this object to delegates that other
 * code assigns, skipping any delegate left unset.
 */
using System;

namespace UnityEngine
{
    public class CollisionEvent : MonoBehaviour
    {
        public int id;
        public float lastStayTime = 0;
        public float TriggerStayInterval = 1;
        public Action<Collision> onEnterAction;
        public Action<Collision> onStayAction;
        public Action<Collision> onExitAction;

        private void OnCollisionEnter(Collision collision)
        {
            if (onEnterAction != null)
            {
                onEnterAction(collision);
            }
        }

        /// <summary>
        /// Unity calls this on each physics step while the contact lasts, and no throttling is done
        /// here.
        /// </summary>
        private void OnCollisionStay(Collision collision)
        {
            if (onStayAction != null)
            {
                onStayAction(collision);
            }
        }

        private void OnCollisionExit(Collision collision)
        {
            if (onExitAction != null)
            {
                onExitAction(collision);
            }
        }
    }
}
