/*
 * Each frame after updates, casts a ray from this object toward the target given to
 * SetLookAtTarget and tells every MapObject-layer object it hits to turn transparent. With no
 * target set, it does nothing.
 */
using UnityEngine;


public class CameraRayCheck : MonoBehaviour
{
    private Transform targetTransform;

    public void SetLookAtTarget(Transform transform)
    {
        targetTransform = transform;
    }

    private void LateUpdate()
    {
        if (!targetTransform)
        {
            return;
        }

        int layerMask = 1 << LayerMask.NameToLayer("MapObject");
        Vector3 direction = targetTransform.position - transform.position;
        // The ray has infinite length, so objects beyond the target are also made transparent, not
        // only those in between.
        RaycastHit[] rayHits = Physics.RaycastAll(transform.position, direction, Mathf.Infinity, layerMask);
        foreach (RaycastHit hit in rayHits)
        {
            var collisionObject = hit.collider.transform;
            if (collisionObject != null)
            {
                var transparent = collisionObject.gameObject.GetComponent<MapObjectTransparent>();
                if (transparent != null)
                {
                    transparent.EnableTransparent();
                }
            }
        }
    }
}
