/*
 * Each frame advances two phase counters that are kept one unit apart and wrapped into [0, 2).
 * When the object's own renderer carries a material with the same main texture as
 * textureAnimationMaterial, it turns them into a 0–255 fade level that rises and then falls.
 * objSetMixerLevel passes that level on as an alpha through an EffectAttributes component and adds
 * the component the first time.
 */
using UnityEngine;

public class FadeTextureAnimation : MonoBehaviour
{
    public Material textureAnimationMaterial;
    private float offset1 = 0.0f;
    private float offset2 = 1.0f;
    public float movePerSec = 0.1f;

    // Update is called once per frame
    void Update()
    {
        if (textureAnimationMaterial)
        {
            // offset2 starts at 1, so it stays one unit ahead of offset1 modulo 2; with movePerSec
            // 0.1 a full cycle takes 20 seconds.
            offset1 = Mathf.Repeat(offset1 + movePerSec * Time.deltaTime, 2.0f);
            offset2 = Mathf.Repeat(offset2 + movePerSec * Time.deltaTime, 2.0f);

            Renderer renderer = transform.renderer;
            if (renderer != null)
            {
                //待机/行走动画普通状态
                Material[] materials = renderer.materials;
                for (int materialIndex = 0; materialIndex < materials.Length; ++materialIndex)
                {
                    Material material = materials[materialIndex];
                    // Materials are matched by main texture reference, and each match repeats the
                    // same call with the same level this frame.
                    if (material.mainTexture == textureAnimationMaterial.mainTexture)
                    {
                        // The first half fades in: offset1 going 0→1 gives 0→255. In the second
                        // half, offset2 = offset1 − 1, so for offset1 = 1.5 the level is (1 − 0.5)
                        // × 255 = 127.5, falling back to 0.
                        if (offset1 < 1.0f)
                        {
                            FadeTextureAnimation.objSetMixerLevel(this.gameObject, offset1 * 255.0f);
                        }
                        else
                        {
                            FadeTextureAnimation.objSetMixerLevel(this.gameObject, (1.0f - offset2) * 255.0f);
                        }
                    }
                }
            }
        }
    }

    public static void objSetMixerLevel(GameObject ObjSelf, float fMixer)
    {
        if (ObjSelf == null)
        {
            return;
        }

        // Maps the 0–255 level to a 0–1 alpha, so 127.5 becomes 0.5.
        float fAlpha = fMixer / 255.0f;

        EffectAttributes pEffectAttribute = ObjSelf.GetComponent<EffectAttributes>();
        if (pEffectAttribute == null)
        {
            // Attaches the component on first use, so later calls find it and only update the
            // alpha.
            pEffectAttribute = ObjSelf.AddComponent<EffectAttributes>();
        }

        pEffectAttribute.SetAlpha(fAlpha);
    }
}
