/*
 * Console command with two sub-command methods: DoSet performs no action, and DoClear only writes
 * "skill cleared" to the console found by its object path.
 */
using System;
using Solleren.Debug.Commands.Helpers;
using UnityEngine;

namespace Solleren.Debug.Commands
{
    public class SkillCommand : SubCommandSupporter
    {
        public void DoSet()
        {
        }

        public void DoClear()
        {
            Console.AddLine("skill cleared");
        }

        private ConsoleGUIController Console
        {
            get { return GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>(); }
        }
    }
}
