using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace _Core.Scripts.StateMachine
{
    public class SpaceForItem : MonoBehaviour
    {
        public Image _image;
        public List<ComandItem> _comandItems;
        public ItemsType _typeStick;
        public PointRoom _pointRoom;
        public GameObject tutorItem;
        public bool _isBlocking;
        public bool _isUse;
        public bool isBuy;
        public Behaviour _compile;
        public Image _mainImage;
        public Image _mainImageRepair;

        /// <summary>
        /// Moves the item onto the destination. A taken item stays there; any other hides the given
        /// object and is used up when it arrives.
        /// </summary>
        public void MoveItem(Component destination, State state, GameObject obj, bool isTake)
        {
            transform.SetParent(destination.transform);
            transform.DOLocalMove(Vector3.zero, 0.3f).OnComplete(() =>
            {
                if (!isTake)
                {
                    obj.SetActive(false);
                    Destroy(gameObject);
                }
            });
        }

        public void IsBuyItem()
        {
            isBuy = true;
        }
    }
}
