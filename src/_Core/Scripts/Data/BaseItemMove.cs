using UnityEngine;

namespace _Core.Scripts.Data
{
    public class BaseItemMove : MonoBehaviour
    {
        public int number;
        public ItemType itemType;
        public bool isSell;
        public bool actionStop;
        public bool isStart;
        public float mass;

        /// <summary>
        /// An unsold item goes on moving; a sold one stays stopped.
        /// </summary>
        public void CheckOneItem()
        {
            if (!isSell)
            {
                actionStop = false;
                isStart = true;
            }
        }
    }
}
