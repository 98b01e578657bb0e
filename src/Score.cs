/*
 * Awake puts the newest instance in the static score field; the rest is plain data.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public static Score score;

    public LevelController levelController;
    public int previouslyMoneyCount;

    private void Awake()
    {
        score = this;
    }
}
