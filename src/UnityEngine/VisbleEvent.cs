namespace UnityEngine
{
    public class VisbleEvent : MonoBehaviour
    {
        public int id;
        private bool isLook = true;
        private Vector3 visPos = Vector3.zero;

        /// <summary>
        /// Reports only changes of state, not every frame. A viewport x or y outside 0..1, or a point
        /// behind the camera, counts as out of view. The flag starts true, so an object that begins
        /// off screen first sends the in_visible callback.
        /// </summary>
        private void Update()
        {
            visPos = Camera.main.WorldToViewportPoint(transform.position);

            if (visPos.x < 0 || visPos.x > 1 || visPos.y < 0 || visPos.y > 1 || visPos.z < 0) //如果超出摄像机视野
            {
                //如果在视野内
                if (isLook)
                {
                    isLook = false;

                    APP.EventManager.CallLuaFunc("callback_member_on_became_in_visible", id);
                }
            }
            else
            {
                //如果没有在视野内
                if (!isLook)
                {
                    isLook = true;

                    APP.EventManager.CallLuaFunc("callback_member_on_became_visible", id);
                }
            }
        }
    }
}
