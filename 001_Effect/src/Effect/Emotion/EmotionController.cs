/*
 * Switches facial expressions by moving the texture offset on one material of a
 * SkinnedMeshRenderer across a grid of face cells. The expected order is Setup, then SetRenderer
 * to find the renderer by mesh name, then SetupResourceEmotion to record the material's starting
 * offset and scale, then SetupEmotionDatas or SetEmotionDatas to fill the cell table. ShowEmotion
 * picks a cell by name or by index, ResetEmotion goes back to the recorded start, and ResetFace
 * reapplies the current cell. Each change sets a one-shot flag and re-enables the owning
 * EmotionDataInfo, whose Update times the display through GetShowTime and TimeResetCheck.
 */
namespace Effect.Emotion
{
    using System;
    using Effect;
    using Effect.Data;
    using UnityEngine;

    /// <summary>
    /// EmotionControlerData
    /// </summary>
    public class EmotionController
    {
        /// <summary>
        /// 表情Mesh名称
        /// </summary>
        protected string m_pMeshName;

        /// <summary>
        /// 表情名称
        /// </summary>
        protected string m_pFaceName;

        /// <summary>
        /// 表情数量
        /// </summary>
        protected int m_nTotalFace;

        /// <summary>
        /// 每一行的表情数
        /// </summary>
        protected int m_nRowFaceCount;

        /// <summary>
        /// 每一列的表情数
        /// </summary>
        protected int m_nColFaceCount;

        /// <summary>
        /// 表情材质ID
        /// </summary>
        protected int m_nMaterialID;

        /// <summary>
        /// 表情开关
        /// </summary>
        protected bool m_bEnable;

        /// <summary>
        /// 存取文件对象的
        /// </summary>
        protected GameObject m_GameObject;

        /// <summary>
        /// 资源原始的配置文件
        /// </summary>
        protected EmotionData m_resurceEmotionData;

        /// <summary>
        /// EmotionDataInfo
        /// </summary>
        protected EmotionData[] m_emotionDatas;

        /// <summary>
        /// Mesh对象的数据
        /// </summary>
        private SkinnedMeshRenderer m_Renderer;

        /// <summary>
        /// 当前某种情绪
        /// </summary>
        private uint m_dwCurrentEmotion;

        /// <summary>
        /// 継承元のエモーション情報
        /// </summary>
        public EmotionDataInfo m_ParentEmotionDataInfo;

        /// <summary>
        /// 表情の表示時間
        /// </summary>
        private float m_fDisplayTime;

        /// <summary>
        /// 表情表示時間再設定確認
        /// </summary>
        private bool m_bTimeReset;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EmotionController()
        {
            // Starts disabled with current index 0, so Enable returns false until SetRenderer
            // finds a matching renderer.
            this.m_pMeshName = string.Empty;
            this.m_pFaceName = string.Empty;
            this.m_nTotalFace = 0;
            this.m_nRowFaceCount = 0;
            this.m_nColFaceCount = 0;
            this.m_nMaterialID = 0;
            this.m_bEnable = false;
            this.m_dwCurrentEmotion = 0;
        }

        /// <summary>
        /// Index into m_emotionDatas of the cell last applied; it is 0 again after ResetEmotion.
        /// </summary>
        public uint GetCurrentEmotion()
        {
            return this.m_dwCurrentEmotion;
        }

        /// <summary>
        /// 表情表示時間再設定確認
        /// </summary>
        /// <returns></returns>
        public bool TimeResetCheck()
        {
            // Reads and clears the flag in one call, so a ShowEmotion, SetShowTime or ResetEmotion
            // is reported only to the first caller after it, which EmotionDataInfo.Update uses to
            // restart its elapsed-time counter.
            bool bReset = this.m_bTimeReset;

            if (bReset)
            {
                this.m_bTimeReset = false;
            }

            return bReset;
        }

        /// <summary>
        /// 表情システムを初期する
        /// </summary>
        /// <param name="pObjectName"></param>
        /// <param name="nTotalFace"></param>
        /// <param name="nRowCount"></param>
        /// <param name="nColCount"></param>
        /// <param name="nMaterialID"></param>
        public void Setup(string pMeshName, int nTotalFace, int nRowCount, int nColCount, int nMaterialID)
        {
            // Stores the layout only; nothing is looked up until SetRenderer, and
            // SetupEmotionDatas later divides by the row and column counts.
            this.m_pMeshName = pMeshName;
            this.m_nTotalFace = nTotalFace;
            this.m_nRowFaceCount = nRowCount;
            this.m_nColFaceCount = nColCount;
            this.m_nMaterialID = nMaterialID;
        }

        /// <summary>
        /// Synchronous the base.
        /// </summary>
        /// <param name="pMeshName">P mesh name.</param>
        /// <param name="nTotalFace">N total face.</param>
        /// <param name="nRowCount">N row count.</param>
        /// <param name="nColCount">N col count.</param>
        /// <param name="nMaterialID">N material I.</param>
        public void SynchronousBase(out string pMeshName, out int nTotalFace, out int nRowCount, out int nColCount, out int nMaterialID)
        {
            // Hands the stored mesh name, face layout and material back to the caller.
            pMeshName = this.m_pMeshName;
            nTotalFace = this.m_nTotalFace;
            nRowCount = this.m_nRowFaceCount;
            nColCount = this.m_nColFaceCount;
            nMaterialID = this.m_nMaterialID;
        }

        /// <summary>
        /// Synchronous the renderer.
        /// </summary>
        /// <param name="pfaceName">P face name.</param>
        public void SynchronousRenderer(out string pfaceName)
        {
            // Hands the stored face name back to the caller.
            pfaceName = this.m_pFaceName;
        }

        /// <summary>
        /// 実装用予定
        /// </summary>
        /// <param name="pfaceName"></param>
        /// <returns></returns>
        public bool SetRenderer(string pfaceName, GameObject ObjectRoot)
        {
            this.m_pFaceName = pfaceName;
            this.m_GameObject = ObjectRoot;

            // 直接目的とした、GrameObjectからレンダラーGet
            SkinnedMeshRenderer smr = this.m_GameObject.GetComponent<SkinnedMeshRenderer>();
            // Names are matched exactly and case-sensitively with CompareTo, and the renderer on
            // the root object itself is tried first.
            if (smr != null && this.m_pMeshName.CompareTo(smr.name) == 0)
            {
                this.m_Renderer = smr;
                this.m_bEnable = true;
                return true;
            }

            // そのもののメッシュが見つからなかったら、LastChildから該当レンダラーGet
            SkinnedMeshRenderer[] smrArray = this.m_GameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // The child search includes inactive objects and takes the first match in hierarchy
            // order; with no match the controller stays disabled and the caller gets false.
            foreach (SkinnedMeshRenderer smrTemp in smrArray)
            {
                if (smrTemp != null && this.m_pMeshName.CompareTo(smrTemp.name) == 0)
                {
                    this.m_Renderer = smrTemp;
                    this.m_bEnable = true;
                    return true;
                }
            }

            this.m_bEnable = false;
            return false;
        }

        /// <summary>
        /// Rebinds to a new object without the early return of SetRenderer; if nothing matches, the
        /// previous renderer and enable state are kept, and the face is then set back to the
        /// resource frame.
        /// </summary>
        public void ResetRenderer(GameObject nowObject)
        {
            this.m_GameObject = nowObject;

            // 直接目的とした、GrameObjectからレンダラーGet
            SkinnedMeshRenderer smr = this.m_GameObject.GetComponent<SkinnedMeshRenderer>();
            if (smr != null && this.m_pMeshName.CompareTo(smr.name) == 0)
            {
                this.m_Renderer = smr;
                this.m_bEnable = true;
            }

            // そのもののメッシュが見つからなかったら、LastChildから該当レンダラーGet
            SkinnedMeshRenderer[] smrArray = this.m_GameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smrTemp in smrArray)
            {
                if (smrTemp != null && this.m_pMeshName.CompareTo(smrTemp.name) == 0)
                {
                    this.m_Renderer = smrTemp;
                    this.m_bEnable = true;
                    break;
                }
            }

            this.ResetEmotion();
        }

        /// <summary>
        /// 表情システム使用許可
        /// </summary>
        /// <returns></returns>
        public bool Enable()
        {
            return this.m_bEnable;
        }

        /// <summary>
        /// リソースの表情設定
        /// </summary>
        /// <param name="eminfo"></param>
        public void SetResourceEmotionData(EmotionData eminfo)
        {
            // Keeps a fresh EmotionData filled through Copy instead of the caller's instance;
            // ResetEmotion reads this value as the frame to restore.
            this.m_resurceEmotionData = new EmotionData();
            this.m_resurceEmotionData.Copy(eminfo);
        }

        /// <summary>
        /// ExcelでDataを参照、表情の設定
        /// </summary>
        /// <param name="eminfo"></param>
        public void SetEmotionDatas(EmotionData[] eminfo)
        {
            // The table is sized by m_nTotalFace, not by eminfo, so eminfo may hold at most
            // m_nTotalFace entries; slots past its length stay null and ShowEmotion(string) skips
            // them.
            this.m_emotionDatas = new EmotionData[this.m_nTotalFace];

            for (int i = 0; i < eminfo.Length; i++)
            {
                this.m_emotionDatas[i] = new EmotionData();

                this.m_emotionDatas[i].Copy(eminfo[i]);
            }
        }

        /// <summary>
        /// Prefabにある表情を配置する一番目の表情になる
        /// </summary>
        public void SetupResourceEmotion()
        {
            this.m_resurceEmotionData = new EmotionData();

            // Needs a renderer from SetRenderer and a valid material index; the current offset and
            // scale of _MainTex become the frame ResetEmotion restores, and SetupEmotionDatas
            // reuses the scale as each cell's size.
            this.m_resurceEmotionData.m_offet = this.m_Renderer.materials[this.m_nMaterialID].GetTextureOffset("_MainTex");
            this.m_resurceEmotionData.m_size = this.m_Renderer.materials[this.m_nMaterialID].GetTextureScale("_MainTex");
            this.m_resurceEmotionData.m_pName = this.m_pFaceName;

            this.m_fDisplayTime = 0f;
        }

        public void SetupEmotionDatas()
        {
            float fXMap = 1f;
            float fYMap = 1f;

            // Cell size as a fraction of the texture: with 4 faces per row and 2 rows, each cell
            // is 0.25 wide and 0.5 high.
            float fXOnce = fXMap / this.m_nRowFaceCount;
            float fYOnce = fYMap / this.m_nColFaceCount;

            this.m_emotionDatas = new EmotionData[this.m_nTotalFace];

            this.m_fDisplayTime = 0f;

            for (int nCol = 0; nCol < this.m_nColFaceCount; nCol++)
            {
                for (int nRow = 0; nRow < this.m_nRowFaceCount; nRow++)
                {
                    // 最後まで表情まで入ったら終わる
                    if (nCol * this.m_nRowFaceCount + nRow >= this.m_nTotalFace)
                    {
                        // Cells are numbered row by row; with 4 per row and m_nTotalFace 6, index
                        // 6 at nCol 1, nRow 2 ends the inner loop, leaving slots 0 to 5 filled.
                        break;
                    }

                    this.m_emotionDatas[nCol * this.m_nRowFaceCount + nRow] = new EmotionData();

                    // Offsets step right one cell per row position and down one cell, as negative
                    // Y, per row: index 5 (nCol 1, nRow 1) gets (0.25, -0.5) in the example above.
                    this.m_emotionDatas[nCol * this.m_nRowFaceCount + nRow].m_offet = new Vector2(nRow * fXOnce, -(nCol * fYOnce));
                    // Cell size is not derived from the grid; the material's starting scale is
                    // copied, so each cell shows an area as large as the one the material showed
                    // at start.
                    this.m_emotionDatas[nCol * this.m_nRowFaceCount + nRow].m_size = this.m_resurceEmotionData.m_size;
                    // Names are the face name plus a two-digit index, so with face name EMOTION
                    // the cells are EMOTION00 to EMOTION05, and ShowEmotion(string) matches
                    // against these.
                    this.m_emotionDatas[nCol * this.m_nRowFaceCount + nRow].m_pName = string.Format(this.m_pFaceName + "{0:00}", nCol * this.m_nRowFaceCount + nRow);
                }
            }
        }

        /// <summary>
        /// 设置需要显示什么表情
        /// </summary>
        /// <param name="pEmotionName">P emotion name.</param>
        public bool ShowEmotion(string pEmotionName)
        {
            // Single-face setups report success without touching the material, unlike the index
            // overload, which returns false here.
            if (this.m_nTotalFace <= 1)
            {
                return true;
            }

            if (this.m_Renderer == null)
            {
                return false;
            }

            for (uint i = 0; i < this.m_emotionDatas.Length; i++)
            {
                // Null slots are skipped before their name is read.
                if (this.m_emotionDatas[i] != null && pEmotionName.CompareTo(this.m_emotionDatas[i].m_pName) == 0)
                {
                    // Choosing the cell already shown changes nothing, and the display time and
                    // reset flag stay as they are; this includes slot 0 while the index is still
                    // at its initial 0.
                    if (i == this.m_dwCurrentEmotion)
                    {
                        return true;
                    }

                    this.m_dwCurrentEmotion = i;
                    this.m_Renderer.materials[this.m_nMaterialID].SetTextureOffset("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_offet);
                    this.m_Renderer.materials[this.m_nMaterialID].SetTextureScale("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_size);

                    // A switch clears the display time, so SetShowTime has to follow ShowEmotion
                    // for a timed display; the flag makes EmotionDataInfo.Update restart its
                    // counter.
                    this.m_fDisplayTime = 0;
                    this.m_bTimeReset = true;

                    this.m_bEnable = true;
                    if (this.m_ParentEmotionDataInfo != null)
                    {
                        // Re-enabling the owner lets its Update run again to time or end the
                        // display.
                        this.m_ParentEmotionDataInfo.enabled = true;
                    }

                    return true;
                }
            }

            // An unknown name falls back to the resource frame, and the call still returns true.
            this.ResetEmotion();

            return true;
        }

        /// <summary>
        /// 現在表情にReset
        /// </summary>
        public void ResetFace()
        {
            // Assumes a filled cell table and a non-null current slot; EmotionDataInfo.Update
            // calls this each frame while a timed display runs.
            this.m_Renderer.materials[this.m_nMaterialID].SetTextureOffset("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_offet);
            this.m_Renderer.materials[this.m_nMaterialID].SetTextureScale("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_size);
        }

        /// <summary>
        /// Shows the emotion.
        /// </summary>
        public void SetShowTime(float nShowTime)
        {
            // Any value of zero or less makes EmotionDataInfo.Update disable itself on its next
            // frame; a positive value is compared with the elapsed time plus that frame's delta.
            this.m_fDisplayTime = nShowTime;

            this.m_bTimeReset = true;

            if (this.m_ParentEmotionDataInfo != null)
            {
                this.m_ParentEmotionDataInfo.enabled = true;
            }
        }

        public float GetShowTime()
        {
            return this.m_fDisplayTime;
        }

        /// <summary>
        /// ShowEmotionEmotion
        /// </summary>
        public bool ShowEmotion(uint dwIndex)
        {
            if (this.m_nTotalFace <= 1)
            {
                return false;
            }

            if (this.m_Renderer == null)
            {
                return false;
            }

            // Index 0 cannot be chosen here; 0 and any index at or beyond the table length reset
            // to the resource frame, and true is returned either way.
            if (dwIndex > 0 && dwIndex < this.m_emotionDatas.Length)
            {
                this.m_dwCurrentEmotion = dwIndex;
                this.m_Renderer.materials[this.m_nMaterialID].SetTextureOffset("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_offet);
                this.m_Renderer.materials[this.m_nMaterialID].SetTextureScale("_MainTex", this.m_emotionDatas[this.m_dwCurrentEmotion].m_size);

                this.m_fDisplayTime = 0;
                this.m_bTimeReset = true;

                this.m_bEnable = true;
                if (this.m_ParentEmotionDataInfo != null)
                {
                    this.m_ParentEmotionDataInfo.enabled = true;
                }
            }
            else
            {
                this.ResetEmotion();
            }

            return true;
        }

        /// <summary>
        /// 在表情没有试了才能返回一种状态，才能OnDestory。
        /// </summary>
        public void ResetEmotion()
        {
            // Without a renderer nothing changes, including the index and the flags.
            if (this.m_Renderer == null)
            {
                return;
            }

            this.m_dwCurrentEmotion = 0;
            // Requires the resource data from SetupResourceEmotion or SetResourceEmotionData;
            // index 0 now stands for this restored frame.
            this.m_Renderer.materials[this.m_nMaterialID].SetTextureOffset("_MainTex", this.m_resurceEmotionData.m_offet);
            this.m_Renderer.materials[this.m_nMaterialID].SetTextureScale("_MainTex", this.m_resurceEmotionData.m_size);

            this.m_fDisplayTime = 0;
            this.m_bTimeReset = true;

            this.m_bEnable = true;
            if (this.m_ParentEmotionDataInfo != null)
            {
                this.m_ParentEmotionDataInfo.enabled = true;
            }
        }
    }
}
