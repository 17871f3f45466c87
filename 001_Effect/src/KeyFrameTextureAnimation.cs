/*
 * Moves a texture offset through keyFrames, where x and y are UV offsets and z is a time in
 * seconds. A segment lasts next.z − current.z. When that time has passed, the offset snaps to the
 * next key and the indices step forward cyclically. With isLinear the offset also slides toward
 * the next key each frame; otherwise it jumps. The offset goes to the first material that shares
 * textureAnimationMaterial's main texture, looked up first on the own renderer and then on enabled
 * child MeshRenderers.
 */
using UnityEngine;

public class KeyFrameTextureAnimation : MonoBehaviour
{
    public Material textureAnimationMaterial;
    public Vector3[] keyFrames;
    private float offsetX = 0;
    private float offsetY = 0;
    /// <summary>
    /// Starting nextIndex at 1 means an array with fewer than two keys never passes the index
    /// check, and the offset stays at (0, 0).
    /// </summary>
    private int nextIndex = 1;
    private int currentIndex = 0;
    private float lapTime = 0;
    public bool isLinear = false;
    // Update is called once per frame
    void Update()
    {


        if (textureAnimationMaterial)
        {
            if (currentIndex < keyFrames.Length && nextIndex < keyFrames.Length)
            {
                lapTime += Time.deltaTime;
                Vector3 current = keyFrames[currentIndex];
                Vector3 next = keyFrames[nextIndex];
                if (isLinear)
                {
                    // The per-second rate is the distance divided by the segment length: from (0,
                    // 0, 0) to (0.5, 0, 2), offsetX gains 0.25 per second.
                    offsetX += (next.x - current.x) * Time.deltaTime / (next.z - current.z);
                    offsetY += (next.y - current.y) * Time.deltaTime / (next.z - current.z);
                }
                // On wrap-around, if keyFrames[0].z is below the last key's z the duration is
                // negative, so this passes on the first frame and the offset jumps straight to the
                // first key.
                if (lapTime >= (next.z - current.z))
                {
                    // Snapping to the key discards any drift from summing per-frame increments.
                    offsetX = next.x;
                    offsetY = next.y;
                    currentIndex = nextIndex;
                    // With three keys, nextIndex 2 becomes 3 % 3 = 0, starting the loop again.
                    nextIndex = ++nextIndex % keyFrames.Length;
                    // Resetting to 0 drops any time past the segment's end, so the next segment
                    // starts fresh.
                    lapTime = 0;
                }
            }
            Renderer renderer = transform.renderer;
            if (renderer != null)
            {
                //待机/行走动画普通状态
                Material[] materials = renderer.materials;
                for (int materialIndex = 0; materialIndex < materials.Length; ++materialIndex)
                {
                    Material material = materials[materialIndex];
                    if (material.mainTexture == textureAnimationMaterial.mainTexture)
                    {
                        material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
                        // Returning after the first match updates one material only and skips the
                        // child search.
                        return;
                    }
                }
            }

            //特效renderern状态
            MeshRenderer[] rendererEffects = transform.GetComponentsInChildren<MeshRenderer>(true);
            // Inactive children are fetched too, and the enabled check below filters them out; the
            // list also includes this object's own MeshRenderer, so it gets searched a second
            // time.
            for (int rendererIndex = 0; rendererIndex < rendererEffects.Length; ++rendererIndex)
            {
                MeshRenderer EffectRenderer = rendererEffects[rendererIndex];

                if (EffectRenderer.enabled && EffectRenderer.material != null)//只对激活的材质进行操作，太多场景有被禁用的材质(没必要消耗)
                {
                    Material[] materials = EffectRenderer.materials;
                    for (int materialIndex = 0; materialIndex < materials.Length; ++materialIndex)
                    {
                        Material material = materials[materialIndex];
                        if (material.mainTexture == textureAnimationMaterial.mainTexture)
                        {
                            material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
                            return;
                        }
                    }
                }
            }
        }
    }
}
