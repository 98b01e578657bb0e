/*
 * Starts an animator state by name; _animator must be assigned or the call fails.
 */
using UnityEngine;

namespace Managers
{
    public class PlayerManager : MonoBehaviour
    {
        [SerializeField] private Animator _animator;

        public void Play(string stateName)
        {
            _animator.Play(stateName);
        }
    }
}
