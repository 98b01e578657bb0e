/*
 * Keeps a serialized name behind a getter and a step list. AddGameInfoOnAfterStep appends to the
 * end and keeps duplicates, so steps reads in call order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _Core.Scripts.StateMachine
{
    public class MainGameInfo : MonoBehaviour
    {
        [SerializeField] private string _comandName;
        public List<TaskInGameType> steps;

        public string GetComandName()
        {
            return _comandName;
        }

        public void AddGameInfoOnAfterStep(TaskInGameType type)
        {
            steps.Add(type);
        }
    }
}
