/*
 * Three plain integers; nothing keeps Exp under MaxExp or raises Level.
 */
using UnityEngine;

public class LevelSystem : MonoBehaviour
{
    public int Exp;
    public int MaxExp;
    public int Level;
}
