/*
 * Serializable pair of a control object and a PlayerModel.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerControl
{
    public GameObject control;
    public PlayerModel Model;
}
