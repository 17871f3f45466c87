/*
 * Holds a skydome's pose and visibility, plus the Updater and Deletion flags that SkydomeView
 * polls.
 */
using UnityEngine;

namespace Solleren.Skydomes
{
    public class SkydomeModel
    {
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }

        public bool Updater { get; set; }
        public bool Deletion { get; set; }

        public bool Enabled { get; set; }
    }
}
