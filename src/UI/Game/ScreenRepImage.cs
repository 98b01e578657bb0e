/*
 * Spins its transform about local Z at a set rate once a delay has passed, until it is stopped.
 * Update turns it only while isRepeat is true; Repeat sets that flag through Invoke, and
 * StopRepeat clears it.
 */
using UnityEngine;

namespace UI.Game
{
    public class ScreenRepImage : MonoBehaviour
    {
        public static ScreenRepImage Instance;

        public bool isRepeat;
        private float _speed;
        private float _angle;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Starts turning the screen image at speed turns per second after the delay.
        /// </summary>
        public void StartRotation(float speed, float delay)
        {
            _speed = speed;
            Invoke(nameof(Repeat), delay);
        }

        private void Repeat()
        {
            isRepeat = true;
        }

        private void Update()
        {
            if (isRepeat)
            {
                // speed is in turns per second, so 0.5 at 60 fps adds 3 degrees a frame. _angle
                // keeps growing and is never wrapped.
                _angle += _speed * 360f * Time.deltaTime;
                transform.localEulerAngles = new Vector3(0, 0, _angle);
            }
        }

        public void StopRepeat()
        {
            isRepeat = false;
        }
    }
}
