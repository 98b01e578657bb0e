/*
 * Plays nothing and keeps only the name of the last sound requested. Awake makes the newest
 * instance the static one.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public enum EnumAudio
    {
        CoinsPoint,
        NoCoins
    }

    /// <summary>
    /// The last sound played.
    /// </summary>
    public string lastSound;

    private void Awake()
    {
        Instance = this;
    }

    public void PlayAudio(EnumAudio audio)
    {
        // Stores the enum's name, so NoCoins gives "NoCoins", replacing the previous name.
        lastSound = audio.ToString();
    }

    public void PlayBuySound_plank()
    {
        lastSound = "BuySound_plank";
    }
}
