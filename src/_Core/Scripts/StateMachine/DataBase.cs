/*
 * Holds a tutorial flag, a list of text objects and a Status, with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class DataBase : MonoBehaviour
    {
        public bool _isTutor;
        public List<GameObject> _textInGame;
        public Status _score;
    }
}
