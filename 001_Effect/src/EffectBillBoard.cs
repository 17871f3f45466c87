/*
 * Plays a sprite-sheet animation by moving the texture offset and scale of one of the renderer's
 * materials, and destroys the object when a non-looping run ends. Awake runs Building, which
 * caches the camera and renderer, checks the frame setup (disabling the component when it is
 * invalid), stores each frame's base display time and applies the first frame's UV. Update counts
 * time in sixtieths of a second and steps one frame each time a frame's display time has elapsed.
 * In main-frame mode the single MainFrame is stepped across a grid; otherwise each SubFrames entry
 * supplies its own UV rect and material index. ResetSpeed rescales from the base times saved in
 * Building, so it must run after Awake.
 */
using UnityEngine;
using Effect.Data;
using Oblefen.GameData;

public class EffectBillBoard : MonoBehaviour
{
    /// <summary>
    /// Ticks (1/60 s) since start or the last loop. currentPassedTime holds the tick count at the
    /// last frame step, so the difference between the two is the time spent on the current frame.
    /// </summary>
    protected float currentTime;
    protected float currentPassedTime;
    protected int currentFrameCount;
    protected Renderer mainRenderer;
    /// <summary>
    /// Base display times captured in Building before any rescale. ResetSpeed always scales from
    /// these, so repeated calls don't compound.
    /// </summary>
    protected float MainbasicPlayTime = 0.0f;
    protected float[] SubsbasicPlayTime;

    protected Color m_BaseColor;
    public int _mainFrameCount;
    public int _mainFrameColCount;
    public int _mainFrameRowCount;
    public bool _startOnBoard;
    public bool _loop;
    public float _existTime;
    public MaterialSpriteFrame MainFrame;
    public MaterialSpriteFrame[] SubFrames;
    [HideInInspector]
    public float totalFrameTime;
    [HideInInspector]
    public GameObject cameraObject;
    [HideInInspector]
    public bool bStop;
    public bool _useMainFrame = true;

    /// <summary>
    /// Makes the whole animation last fTime seconds. fTime is converted to ticks and divided by the
    /// base total to get a factor, and each display time becomes its base value times that factor.
    /// Example: base 4 ticks over 8 frames with fTime 1 s gives 60 / 32 = 1.875, so each frame
    /// shows for 7.5 ticks. A zero base total makes the float factor infinite or NaN.
    /// </summary>
    public void ResetSpeed(float fTime)
    {
        float CalculatedPlayTIme = 0f;
        float _level = 0.0f;
        fTime *= 60.0f;
        if (_useMainFrame)
        {
            CalculatedPlayTIme = MainbasicPlayTime * _mainFrameCount;
            _level = fTime / CalculatedPlayTIme;
            totalFrameTime = fTime;
            MainFrame.m_fDislayTime = MainbasicPlayTime * _level;
        }
        else
        {
            // Sub-frame example: base times {2, 4} with fTime 0.5 s give 30 / 6 = 5, so the
            // display times become 10 and 20.
            foreach (float time in SubsbasicPlayTime)
            {
                CalculatedPlayTIme += time;
            }
            _level = fTime / CalculatedPlayTIme;
            totalFrameTime = fTime;
            for (int i = 0; i < SubFrames.Length; i++)
            {
                SubFrames[i].m_fDislayTime = SubsbasicPlayTime[i] * _level;
            }
        }
    }

    /// <summary>
    /// Restores the base display times. totalFrameTime becomes base time times frame count in
    /// main-frame mode, or the sum of the sub-frame base times otherwise.
    /// </summary>
    public void ResetSpeed()
    {
        if (_useMainFrame)
        {
            totalFrameTime = MainbasicPlayTime * _mainFrameCount;
            MainFrame.m_fDislayTime = MainbasicPlayTime;
        }
        else
        {
            totalFrameTime = 0.0f;
            foreach (float time in SubsbasicPlayTime)
            {
                totalFrameTime += time;
            }
            for (int i = 0; i < SubFrames.Length; i++)
            {
                SubFrames[i].m_fDislayTime = SubsbasicPlayTime[i];
            }
        }
    }
    /// <summary>
    /// Setting enabled to false here does not stop the method. Later checks still run, and only the
    /// row-count check returns early.
    /// </summary>
    void Building()
    {
        int maxMatTableID = 0;
        float totalPlayTime = 0.0f;
        bool bReCalcScale = true;

        cameraObject = Camera.main.gameObject;
        this.mainRenderer = this.renderer;
        currentTime = 0.0f;
        currentPassedTime = 0.0f;
        currentFrameCount = 0;
        if (this.mainRenderer == null)
            enabled = false;

        if (_useMainFrame && _mainFrameCount == 0)
        {
            enabled = false;
        }
        else if (!_useMainFrame && SubFrames.Length == 0)
        {
            enabled = false;
        }
        // In main-frame mode the base time comes from MainFrame; otherwise the array is only sized
        // here and is filled by the loop below.
        if (_useMainFrame && _mainFrameCount >= 1)
        {
            MainbasicPlayTime = MainFrame.m_fDislayTime;
        }
        else
        {
            SubsbasicPlayTime = new float[SubFrames.Length];
        }
        // A row count of 1 or less disables the component and ends Building, so no UV or colour
        // setup happens.
        if (_mainFrameRowCount <= 1)
        {
            enabled = false;
            return;
        }
        if (_mainFrameColCount <= 1)
        {
            _mainFrameColCount = 1;
        }


        MaterialSpriteFrame currentFrame;
        // Grid cell size in UV space is 1/_mainFrameRowCount wide and 1/_mainFrameColCount high;
        // e.g. 4 and 2 give 0.25 by 0.5.
        float remainedUV_width = 1.0f;
        float remainedUV_height = 1.0f;
        //텍스쳐 행렬에 맞게 uv size 를 계산
        float curUsedUV_width = (remainedUV_width / _mainFrameRowCount);
        float curUsedUV_height = (remainedUV_height / _mainFrameColCount);


        //sub texture 가 여러 material 에 사용되고 있다면 error
        for (int i = 0; i < SubFrames.Length; i++)
        {
            // This loop only does work in sub-frame mode. It stops at the first disabled state, so
            // base times of later frames stay 0.
            if (!enabled || _useMainFrame)
            {
                break;
            }

            if (SubFrames[i].m_nMaterialListID < 0)
                enabled = false;//current Def Data is wrong! 

            if (SubFrames[i].m_nMaterialListID > maxMatTableID)
                maxMatTableID = SubFrames[i].m_nMaterialListID;

            SubsbasicPlayTime[i] = SubFrames[i].m_fDislayTime;
            totalPlayTime += SubsbasicPlayTime[i];

        }
        if (_useMainFrame)
        {
            totalPlayTime = MainFrame.m_fDislayTime * _mainFrameCount;
            // A MainFrame rect with zero width or height is replaced by one grid cell.
            if (MainFrame.m_uvs.height == 0 || MainFrame.m_uvs.width == 0)
            {
                MainFrame.m_uvs.height = curUsedUV_height;
                MainFrame.m_uvs.width = curUsedUV_width;
            }

        }
        if (!_useMainFrame && maxMatTableID > mainRenderer.materials.Length)
        {
            enabled = false;
        }
        // Only when _existTime is not positive do both it and totalFrameTime take the summed base
        // play time.
        if (_existTime <= 0.0f)
        {
            totalFrameTime = totalPlayTime;
            _existTime = totalFrameTime;
        }
        if (_useMainFrame)
        {
            currentFrame = MainFrame;
        }
        else
        {
            currentFrame = SubFrames[currentFrameCount];
        }
        if (currentFrame == null)
        {
            enabled = false;
        }
        if (enabled)
        {

            // The y offset is the rect's y minus its height, so m_uvs.y acts as the top edge of
            // the sampled region.
            Vector2 UV_offset = new Vector2(currentFrame.m_uvs.x, currentFrame.m_uvs.y - currentFrame.m_uvs.height);
            Vector2 UV_scale;
            // A zero-sized rect leaves the material's current texture scale alone; only the offset
            // is written.
            if (currentFrame.m_uvs.width == 0 || currentFrame.m_uvs.height == 0)
            {
                bReCalcScale = false;
                UV_scale = new Vector2(0, 0);
            }
            else
            {
                bReCalcScale = true;
                UV_scale = new Vector2(currentFrame.m_uvs.width, currentFrame.m_uvs.height);
            }
            mainRenderer.materials[currentFrame.m_nMaterialListID].SetTextureOffset("_MainTex", UV_offset);
            if (bReCalcScale)
            {
                mainRenderer.materials[currentFrame.m_nMaterialListID].SetTextureScale("_MainTex", UV_scale);
            }
            if (_startOnBoard)
            {
                Vector3 _v = this.transform.localScale;
                _v.Scale(new Vector3(this.transform.localScale.x * 1.0f, this.transform.localScale.y * 1.0f, this.transform.localScale.z * 1.1547f));
            }
            // The base colour is read from _TintColor first, then _Color, and falls back to white.
            if (mainRenderer.materials[currentFrame.m_nMaterialListID].HasProperty("_TintColor"))
            {
                m_BaseColor = mainRenderer.materials[currentFrame.m_nMaterialListID].GetColor("_TintColor");
            }
            else if (mainRenderer.materials[currentFrame.m_nMaterialListID].HasProperty("_Color"))
            {
                m_BaseColor = mainRenderer.materials[currentFrame.m_nMaterialListID].GetColor("_Color");
            }
            else
            {
                m_BaseColor = Color.white;
            }
        }
    }

    void Awake()
    {
        Building();
    }
    void Start()
    {
        // Objects whose material uses this one shader name are moved to the "PostEffect" layer.
        if (renderer.material.shader.name == "FY/Water")
            gameObject.layer = LayerMask.NameToLayer("PostEffect");

    }
    void Update()
    {
        bool isPassedPlayTime = false;
        float deltaPassedTime = 0.0f;
        // Time advances in sixtieths of a second, the same tick unit as m_fDislayTime and
        // ResetSpeed.
        currentTime += Time.deltaTime * 60.0f;
        deltaPassedTime = currentTime - currentPassedTime;

        Material matCurrent;
        MaterialSpriteFrame currentFrame;
        if (_useMainFrame)
        {
            currentFrame = MainFrame;
        }
        else
        {
            // Past the last sub-frame this yields null, and the null case destroys the object.
            currentFrame = currentFrameCount < SubFrames.Length ? SubFrames[currentFrameCount] : null;
        }
        if (currentFrame != null)
        {
            matCurrent = mainRenderer.materials[currentFrame.m_nMaterialListID];
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        if (!bStop)
        {
            // Adding the whole delta brings currentPassedTime up to currentTime, so at most one
            // frame is stepped per Update however much time passed. While bStop is set,
            // currentTime keeps growing, so the first Update after clearing it steps at once.
            if (deltaPassedTime >= currentFrame.m_fDislayTime)
            {
                currentPassedTime += deltaPassedTime;
                isPassedPlayTime = true;
            }
        }


        // Non-looping playback ends once the count passes the last frame; with 8 main frames, the
        // object is destroyed when the count reaches 8.
        if (!_loop)
        {
            if (_useMainFrame)
            {
                if (currentFrameCount > _mainFrameCount - 1)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
            {
                if (currentFrameCount >= SubFrames.Length)
                {
                    Destroy(gameObject);
                    return;
                }
            }
        }
        Vector2 UV_offset;
        Vector2 UV_scale;
        int curRow = 0;
        int curCol = 0;
        bool bReCalcScale = true;
        // Row is the horizontal cell index and col the vertical one. Example: row count 4 and
        // frame 5 give row 1, col 1; with 0.25 by 0.5 cells the offset is (x + 0.25, 1 - 0.5 * 2 =
        // 0).
        curRow = currentFrameCount % _mainFrameRowCount;
        curCol = currentFrameCount / _mainFrameRowCount;

        if (isPassedPlayTime)
        {
            if (_useMainFrame)
            {
                // Main-frame rows are counted down from the top of the texture (v = 1), and
                // m_uvs.y is not used.
                UV_offset = new Vector2(currentFrame.m_uvs.x + (currentFrame.m_uvs.width * curRow), 1.0f - (currentFrame.m_uvs.height * (curCol + 1)));
            }
            else
            {
                UV_offset = new Vector2(currentFrame.m_uvs.x, currentFrame.m_uvs.y - currentFrame.m_uvs.height);
            }
            if (currentFrame.m_uvs.width == 0 || currentFrame.m_uvs.height == 0)
            {
                bReCalcScale = false;
                UV_scale = new Vector2(0, 0);
            }
            else
            {
                UV_scale = new Vector2(currentFrame.m_uvs.width, currentFrame.m_uvs.height);
            }

            matCurrent.SetTextureOffset("_MainTex", UV_offset);
            if (bReCalcScale)
            {
                matCurrent.SetTextureScale("_MainTex", UV_scale);
            }
            // The index advances after this frame's UV is applied. Looping resets time, passed
            // time and index together, so the next cycle starts from frame 0 with no leftover
            // delta.
            currentFrameCount++;


            if (_loop)
            {
                if (_useMainFrame)
                {
                    if (currentFrameCount >= _mainFrameCount)
                    {
                        currentTime = 0.0f;
                        currentPassedTime = 0.0f;
                        currentFrameCount = 0;
                    }
                }
                else
                {
                    if (currentFrameCount >= SubFrames.Length)
                    {
                        currentTime = 0.0f;
                        currentPassedTime = 0.0f;
                        currentFrameCount = 0;
                    }
                }
            }
        }
    }



}
