/*
 * Console command built on SubCommandSupporter that declares no Do-prefixed methods, so every
 * sub-command ends in its not-implemented ArgumentException; it also exposes a CharacterCreator
 * property.
 */
using System;
using Solleren.Debug.Commands.Helpers;
using UnityEngine;

namespace Solleren.Debug.Commands
{
    public class AvatarCommand : SubCommandSupporter
    {
        public CharacterCreator CharacterCreator
        {
            get; private set;
        }
        private ConsoleGUIController Console
        {
            get { return GameObject.Find("GUI/GUIController").GetComponent<ConsoleGUIController>(); }
        }

    }
}
