/*
 * Stores camera settings as properties. Only targetPosition computes anything: it reads the target
 * object's transform, so it throws while target is null.
 */
using UnityEngine;

namespace Solleren.CameraBase
{
    public class CameraModel
    {
        public Vector3 position { get; set; }
        public bool pinchIn { get; set; }
        public int direction { get; set; }
        public float fieldOfView { get; set; }
        public Vector3 distance { get; set; }
        public GameObject target { get; set; }
        public Vector3 targetPosition
        {
            get
            {
                return target.transform.position;
            }
        }
        public Vector3 eulerAngles { get; set; }
        public Color backgroundColor { get; set; }
    }
}
