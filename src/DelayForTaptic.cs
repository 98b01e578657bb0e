/*
 * Provides two haptic helpers through a shared Instance. TapticTrue waits delay seconds and then
 * plays one light tap, ignoring calls while one is pending. ActiveTapticDelay starts a
 * medium-impact loop every delay seconds until DisactiveTapticDelay stops it.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

public class DelayForTaptic : MonoBehaviour
{
    public static DelayForTaptic Instance;
    private bool _isBusy;
    public float delay;
    bool busySolo;

    private void Start()
    {
        Instance = this;
    }

    public async void TapticTrue()
    {
        if (!_isBusy)
        {
            _isBusy = true;
            try
            {
                // delay is in seconds, so 0.2 becomes a 200 ms wait.
                await Task.Delay((int)(1000 * delay));
                TapticManager.Light();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                _isBusy = false;
            }
        }
    }

    public void ActiveTapticDelay()
    {
        if (!busySolo) 
        {
            busySolo = true;
            StartCoroutine(nameof(DelayTaptic));
        }     
    }

    public void DisactiveTapticDelay()
    {
        // Clearing busySolo also ends the loop's while condition and lets the next
        // ActiveTapticDelay start a fresh loop.
        busySolo = false;
        StopCoroutine(nameof(DelayTaptic));
    }

    private IEnumerator DelayTaptic()
    {
        while (busySolo == true)
        {
            TapticManager.Impact(UnityEngine.iOS.ImpactFeedback.Medium);
            yield return new WaitForSeconds(delay);
        }
    }
}
