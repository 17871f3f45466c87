/*
 * Holds one sampled position and its PrintTime; FieldCamera blends between three of these.
 */
using UnityEngine;

namespace Solleren.CameraUnits
{
    public class FootPrint
    {
        public FootPrint()
        {
        }
        public Vector3 Position { get; set; }
        public float PrintTime { get; set; }
    }
}
