/*
 * Scrolls the main texture offset of each own-renderer material that shares
 * textureAnimationMaterial's main texture. It moves at movePerSecX and movePerSecY units per
 * second, and both axes wrap into [0, 1).
 */
using UnityEngine;

public class LinearTextureAnimation : MonoBehaviour
{
    public Material textureAnimationMaterial;
    public float movePerSecX = 0.1f;
    public float movePerSecY = 0.1f;
    private float offsetX = 0;
    private float offsetY = 0;

    // Update is called once per frame
    void Update()
    {
        if (textureAnimationMaterial)
        {
            // Repeat keeps the offset within [0, 1): 0.95 plus a 0.1 step becomes 0.05.
            offsetX = Mathf.Repeat(offsetX + movePerSecX * Time.deltaTime, 1.0f);
            offsetY = Mathf.Repeat(offsetY + movePerSecY * Time.deltaTime, 1.0f);

            Renderer renderer = transform.renderer;
            if (renderer != null)
            {
                //待机/行走动画普通状态
                Material[] materials = renderer.materials;
                for (int materialIndex = 0; materialIndex < materials.Length; ++materialIndex)
                {
                    Material material = materials[materialIndex];
                    // There is no early return here, so every matching material gets the same
                    // offset.
                    if (material.mainTexture == textureAnimationMaterial.mainTexture)
                    {
                        material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
                    }
                }
            }
        }
    }
}
