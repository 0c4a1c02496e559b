/*
 * On Start, calls the Lua function callback_create_custom_obstacle with this GameObject and an
 * index string: the enum name, or the free-form obstacleIndex when obstacleType is None.
 */
namespace UnityEngine
{
    public class ObstacleCreator : MonoBehaviour
    {
        public ObstacleType obstacleType;
        public string obstacleIndex;
        private string index;

        private void Start()
        {
            if (obstacleType == ObstacleType.None)
            {
                index = obstacleIndex;
            }
            else
            {
                index = obstacleType.ToString();
            }
            APP.EventManager.CallLuaFunc("callback_create_custom_obstacle", index, gameObject);
        }
    }
}
