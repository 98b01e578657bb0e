using UnityEngine;

namespace Managers
{
    public class GoldCreator : MonoBehaviour
    {
        public static GoldCreator Instance;

        [SerializeField] private GameObject _goldPrefab;
        public int createdGold;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Puts a gold object worth count at the position under the parent.
        /// </summary>
        public void CreateGold(int count, Transform parent, Vector3 position, int index = 0)
        {
            var gold = Instantiate(_goldPrefab, position, Quaternion.identity, parent);
            gold.name = "Gold " + count + " " + index;
            createdGold += count;
        }
    }
}
