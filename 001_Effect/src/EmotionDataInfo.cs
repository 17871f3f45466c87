using UnityEngine;
using Effect.Emotion;

public class EmotionDataInfo : MonoBehaviour
{
    /// <summary>
    /// Every piece frame，display：m_totalFace。
    /// </summary>
    public int _totalFace = 0;

    /// <summary>
    /// number of faces in a row。
    /// </summary>
    public int _rowFaceCount = 0;

    /// <summary>
    /// number of faces in a column。
    /// </summary>
    public int _colFaceCount = 0;

    /// <summary>
    /// which material we will use。
    /// </summary>
    public int _materialID = 0;

    /// <summary>
    /// MESH的名称
    /// </summary>
    public string _meshName = string.Empty;

    /// <summary>
    /// 表情的名称
    /// </summary>
    public string _faceName = string.Empty;

    /// <summary>
    /// 控制表情系统。
    /// </summary>
    [HideInInspector]
    public EmotionController _emotionController = null;

    /// <summary>
    /// 使用元のFrameにしているか?
    /// </summary>
    protected bool _useSourceFrame = false;

    /// <summary>
    /// countup timer
    /// </summary>
    protected float currentPassedTime = 0f;

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        // Created in Awake so other components can call OnEmotion before Start runs.
        if (this._emotionController == null)
        {
            this._emotionController = new EmotionController();
            this._emotionController.m_ParentEmotionDataInfo = this;
        }
    }

    /// <summary>
    /// Start is called just before any of the
    /// Update methods is called the first time.
    /// </summary>
    void Start()
    {
        if (this._meshName == string.Empty)
        {
            this._meshName = "face";
        }

        if (this._faceName == string.Empty)
        {
            this._faceName = "EMOTION";
        }

        if (this._emotionController == null)
        {
            this._emotionController = new EmotionController();
            this._emotionController.m_ParentEmotionDataInfo = this;
        }

        // Inspector values are copied once here; later changes to the public fields do not reach
        // the controller.
        this._emotionController.Setup(this._meshName, this._totalFace, this._rowFaceCount, this._colFaceCount, this._materialID);

        // Without a matching mesh the component turns itself off and Update never runs.
        if (this._emotionController.SetRenderer(this._faceName, this.gameObject) == false)
        {
            this.enabled = false;
            return;
        }

        // 元々に持っているEmotion情報ゲットする
        this._emotionController.SetupResourceEmotion();

        // 要求により、1枚依頼絵データ
        if (this._totalFace <= 1 && this._rowFaceCount <= 1 && this._colFaceCount <= 1)
        {
            this._useSourceFrame = true;
        }
        else if (this._totalFace > 1 || this._rowFaceCount > 1)
        {
            if (this._colFaceCount >= 1)
            {
                this._emotionController.SetupEmotionDatas();
                this._useSourceFrame = false;
            }
        }

        // A fresh controller always holds emotion 0, so Start ends by disabling the component
        // until OnEmotion or SetShowTime turns it on.
        if (this._emotionController.GetCurrentEmotion() != 0)
        {
            this._emotionController.ShowEmotion(this._emotionController.GetCurrentEmotion());
        }
        else
        {
            this.enabled = false;
        }
    }

    /// <summary>
    /// Update is called every frame, if the
    /// MonoBehaviour is enabled.
    /// </summary>
    void Update()
    {
        // A display time of zero or less means no timed display, so the component turns itself
        // off.
        if (this._emotionController != null && this._emotionController.Enable() && this._emotionController.GetShowTime() > 0)
        {
            // The time is checked before adding this frame; once the next frame would pass it, the
            // counter clears and updates stop with the current face left in place.
            if ((Time.deltaTime + currentPassedTime > this._emotionController.GetShowTime()))
            {
                currentPassedTime = 0f;
                this.enabled = false;
                return;
            }

            // 現在の表情にResetする
            this._emotionController.ResetFace();
            this.currentPassedTime += Time.deltaTime;

            // 表情表示時間再設定された場合
            if (this._emotionController.TimeResetCheck())
            {
                this.currentPassedTime = 0f;
            }
        }
        else
        {
            this.enabled = false;
        }
    }

    /// <summary>
    /// This function is called when 
    /// the behaviour becomes disabled () or inactive.
    /// </summary>
    void OnDisable()
    {
    }

    /// <summary>
    /// 表情を表示する
    /// </summary>
    /// <param name="EmotionName"></param>
    public void OnEmotion(string EmotionName)
    {
        // Only a true result turns updates on; ShowEmotion returns true even for an unknown name
        // after resetting.
        if (this._emotionController.ShowEmotion(EmotionName))
        {
            this.enabled = true;
        }
    }

    /// <summary>
    /// Resets表情
    /// </summary>
    public void ResetEmotion()
    {
        if (this._emotionController != null)
        {
            this._emotionController.ResetEmotion();
        }
    }

    /// <summary>
    /// アニメーションSE
    /// </summary>
    /// <param name="SEName"></param>
    public void OnAnimationSEEvent(string SEName)
    {
        EffectAttributes effectattribute = this.gameObject.GetComponent<EffectAttributes>();
        if (effectattribute == null)
        {
            return;
        }

        // Sound plays only while the clip named wk or ds is playing.
        if (effectattribute.m_PlayingClipName == "wk" || effectattribute.m_PlayingClipName == "ds")
        {
            Effect.Function.Script_Functions.objPlaySoundEffect(gameObject, SEName, 1f, false);
        }
    }
}
