/*
 * Finds one axis extreme of the world-space renderer bounds over a transform and all its
 * descendants, inactive ones included. Each public getter hands GetBounds a seed and a fold that
 * keeps the Max or Min of one bound component. GetBounds applies that fold to every renderer it
 * finds. With no renderer the seed comes back unchanged: float.MinValue from max getters,
 * float.MaxValue from min getters.
 */
using UnityEngine;

namespace Solleren.Utils
{
    public class BoundsChecker
    {
        public static float GetBoundsMaxX(Transform view)
        {
            BoundsCondition condition = delegate(float init, Renderer renderer)
            {
                return Mathf.Max(init, renderer.bounds.max.x);
            };
            // Seeding with float.MinValue lets the first renderer's value replace it.
            return GetBounds(float.MinValue, view, condition);
        }

        public static float GetBoundsMinX(Transform view)
        {
            BoundsCondition condition = delegate (float init, Renderer renderer)
            {
                return Mathf.Min(init, renderer.bounds.min.x);
            };
            // Seeding with float.MaxValue lets any renderer's min.x replace it.
            return GetBounds(float.MaxValue, view, condition);
        }

        public static float GetBoundsMaxY(Transform view)
        {
            BoundsCondition condition = delegate (float init, Renderer renderer)
            {
                return Mathf.Max(init, renderer.bounds.max.y);
            };
            return GetBounds(float.MinValue, view, condition);
        }

        public static float GetBoundsMaxZ(Transform view)
        {
            BoundsCondition condition = delegate (float init, Renderer renderer)
            {
                return Mathf.Max(init, renderer.bounds.max.z);
            };
            return GetBounds(float.MinValue, view, condition);
        }

        public static float GetBoundsMinY(Transform view)
        {
            BoundsCondition condition = delegate (float init, Renderer renderer)
            {
                return Mathf.Min(init, renderer.bounds.min.y);
            };
            return GetBounds(float.MaxValue, view, condition);
        }

        private static float GetBounds(float init, Transform view, BoundsCondition condition)
        {
            // Includes view itself and, because of true, inactive descendants.
            Transform[] componentsInChildren = view.GetComponentsInChildren<Transform>(true);
            foreach (Transform transform in componentsInChildren)
            {
                Renderer renderer = transform.renderer;
                // Transforms without a renderer are skipped, so they leave the running value
                // unchanged.
                if (renderer)
                {
                    // For renderers with max.x 2 and 5, GetBoundsMaxX goes float.MinValue → 2 → 5.
                    init = condition(init, renderer);
                }
            }
            return init;
        }
    }
}
