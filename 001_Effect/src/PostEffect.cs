/*
 * Each Update copies the parent camera's orthographicSize onto this camera when they differ,
 * keeping both views the same size.
 */
using UnityEngine;

public class PostEffect : MonoBehaviour {
    void Start()
    {

    }

    void Update()
    {
        if (camera.orthographicSize != transform.parent.camera.orthographicSize)
        {
            camera.orthographicSize = transform.parent.camera.orthographicSize;
        }
    }
}
