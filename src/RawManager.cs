using UnityEngine;

public class RawManager : MonoBehaviour
{
    public static RawManager Instance;

    /// <summary>
    /// Dialog files: one line of text per placement index.
    /// </summary>
    public string fileTutorWalk;
    public string fileTutor;

    private void Awake()
    {
        Instance = this;
    }
}
