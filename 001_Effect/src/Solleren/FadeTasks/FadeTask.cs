/*
 * Runs a screen fade on a tagged full-screen sprite, driven by messages. A fade-out or fade-in
 * message sets the colour, callback and duration, and points lateUpdateHandler at OnFadeOut or
 * OnFadeIn. LateUpdate then calls that handler every frame, and the handler sets the sprite's
 * alpha from TimePerser and GData.gameMainTotalTime. When the time is up, the handler runs the
 * caller's callback and releases the task. FadeStatus and FadeLastColor are static, so they
 * outlive each task instance and let a later fade-in start from the colour a previous fade-out
 * ended on.
 */
using Solleren.Filament.Util;
using Solleren.Tasks.Base;
using UnityEngine;

namespace Solleren.FadeTasks
{
    public class FadeTask : Solleren.Tasks.Base.Task
    {
        public enum FADESTATUS{NON,FADEOUT_NOW,FADEOUT,FADEIN_NOW}

        //Message
        public const int Message_FadeOut = 25000;
        public const int Message_FadeIn = 25001;
        public const int Message_FadeCancel = 25002;
        public const int Message_JustComplete = 25003;

        //変数
        private delegateMethod lateUpdateHandler;   //Updateメソッド切り替え
        private Color FadeColor = new Color(0, 0, 0, 0);            //フェードカラー

        private DelegateEndFadeComplete callback_complete;  //処理終了時のコールバック
        private TimePerser TimePerser = new TimePerser();   //時間管理
        private object fadeobject;                          //外部Obj
        /// <summary>
        /// Set by the first Message_JustComplete and never cleared in this class, so later ones on
        /// the same instance return early.
        /// </summary>
        private bool JustEnd;                               //フェードジャストエンド

        /// <summary>
        /// Static, so it is shared by every FadeTask instance and survives the task's release.
        /// </summary>
        public static FADESTATUS FadeStatus = FADESTATUS.NON;
        public static Color FadeLastColor = new Color(0, 0, 0, 0);
        //_____________________________________________________________________________
        #region public
        //_____________________________________________________________________________
        /**
        * @brief コンストラクタ
        */
        public FadeTask(int priority,GameMainObject gameobject)
            : base(TaskType.FadeTask, priority)
        {
            GameMainObject = gameobject;
            // The fade panel is enabled at once, before any message arrives.
            Initializing();
        }


        public GameMainObject GameMainObject { get; private set; }

        public GameObject FadeObject { get; private set; }

        /**
         * @brief フェードアウトの終了チェック
         */
        public static bool IsFadeOut() { return FadeStatus == FADESTATUS.FADEOUT; }

        /**
         * @brief 初期化
         */
        private void Initializing()
        {
            lateUpdateHandler = null;

            //フェード用GameObjectを有効化
            GameMainObject.guiController.EnableFadeGUIPanel(true);
        }

        /**
         * @brief フェードアウト
         */
        private void OnFadeOut()
        {
            //MessageObject_FadePraramのfadeTimeからゲームオブジェクトに適用するα値を計算する
            float AlfaTime = TimePerser.PerseTime(GData.gameMainTotalTime);
            // Only the RGB of FadeColor is used; the alpha written to the material is PerseTime's
            // result for the current game time.
            FadeObject.renderer.material.color = new Color(FadeColor.r, FadeColor.g, FadeColor.b, AlfaTime);

            if (TimePerser.IsEnd(GData.gameMainTotalTime))
            {
                FadeStatus = FADESTATUS.FADEOUT;
                FadeLastColor = FadeColor;

                // The callback is copied into a local, and the field and the handler are cleared
                // before it runs. This way a fade set up from inside the callback keeps its own
                // handler and callback instead of having them wiped afterwards.
                DelegateEndFadeComplete callback = this.callback_complete;

                callback_complete = null;

                lateUpdateHandler = null;

                //フェード終了までの時間を超えた場合
                if (callback != null)
                {
                    // After the callback returns, the task is released only while
                    // lateUpdateHandler is still null; if anything run by the callback set a new
                    // handler, the task stays registered.
                    callback(fadeobject);
                }

                //タスク終了
                if (lateUpdateHandler == null)
                    GData.ReleaseTask(this);
            }
        }

        /**
        * @brief フェードイン
        */
        private void OnFadeIn()
        {
            float AlfaTime = TimePerser.PerseTime(GData.gameMainTotalTime);
            // Alpha runs the other way, 1 minus PerseTime's result, so the overlay clears over the
            // fade time.
            FadeObject.renderer.material.color = new Color(FadeColor.r, FadeColor.g, FadeColor.b, 1 - AlfaTime);

            if (TimePerser.IsEnd(GData.gameMainTotalTime))
            {
               // Unlike fade-out, the callback runs while callback_complete and the handler are
               // still set, and afterwards the panel is disabled and the task released
               // unconditionally; FadeLastColor keeps the fade-out colour.
               FadeStatus = FADESTATUS.NON;

                //フェード終了までの時間を超えた場合
                if (this.callback_complete != null)
                {
                    this.callback_complete(fadeobject);
                }

                callback_complete = null;

                lateUpdateHandler = null;

                //フェード用GameObjectを無効化
                this.GameMainObject.guiController.EnableFadeGUIPanel(false);

                //タスク終了
                GData.ReleaseTask(this);
            }
        }


        /**
        * @brief タスクマネージャにこのタスクが登録された瞬間に呼ばれる
        */
        public override void OnAddTask()
        {
            // FindWithTag needs an active object tagged FadeObject. OnAddTask must run before the
            // first fade message, since both fade cases write to FadeObject.
            FadeObject = GameObject.FindWithTag("FadeObject");
            SimpleSprite sp = FadeObject.GetComponent<SimpleSprite>();
            sp.SetSize(2048, 2048);
            return;
        }

        /**
         * @brief フレーム終了時の更新
         */
        public override void LateUpdate()
        {
            if (lateUpdateHandler != null)
            {
                lateUpdateHandler();
            }
        }

        /**
         *  @brief 削除時に呼び出される関数
         */
        public override void OnRelease()
        {
            return;
        }
        //_____________________________________________________________________________
        #endregion public
        //_____________________________________________________________________________

        #region メッセージハンドラー
        /**
        * @brief メッセージ処理
        */
        public override object HandleMessage(Solleren.Tasks.Base.Message msg)
        {
            // Logs every incoming message ID when the patch manager's debug flag is on.
            if (GData.PatchManager.m_bDebugLog) UnityEngine.Debug.Log("FadeTask.HandleMessage:" + msg.ID);

            switch (msg.ID)
            {
                case Message_FadeOut:
                    {
                        //フェードアウトを登録する
                        MessageObject_FadePraram param = (MessageObject_FadePraram)msg.Param;
                        // Starting a fade-out replaces any running handler and callback; a
                        // previous callback is dropped without being called.
                        FadeStatus = FADESTATUS.FADEOUT_NOW;
                        lateUpdateHandler = OnFadeOut;

                        //フェード用GameObjectマテリアルカラー初期化
                        FadeColor = param.FadeColor;
                        // The overlay starts fully transparent in the chosen colour.
                        FadeObject.renderer.material.color = new Color(FadeColor.r, FadeColor.g, FadeColor.b, 0);

                        param = (MessageObject_FadePraram)msg.Param;
                        callback_complete = param.callback_fadecomplete;

                        //時間をセット
                        TimePerser.SetTime(GData.gameMainTotalTime, param.time);

                        //フェード用GameObjectを有効化
                        this.GameMainObject.guiController.EnableFadeGUIPanel(true);

                        //外部登録Obj
                        fadeobject = param.fadeobject;
                    }
                    break;

                case Message_FadeIn:
                    {
                        //フェードインを登録する
                        MessageObject_FadePraram param = (MessageObject_FadePraram)msg.Param;
                        lateUpdateHandler = OnFadeIn;

                        //フェード用GameObjectのalfa値を初期化
                        if (FadeStatus == FADESTATUS.FADEOUT)
                        {
                            // The previous FadeStatus has to be read before it is set to
                            // FADEIN_NOW below. After a completed fade-out, the stored colour wins
                            // over the message's colour, so the fade-in starts from the overlay
                            // already on screen.
                            FadeColor = FadeLastColor;

                        }
                        else
                        {
                            FadeColor = param.FadeColor;
                        }

                        // Fade-in starts fully opaque.
                        FadeObject.renderer.material.color = new Color(FadeColor.r, FadeColor.g, FadeColor.b, 1);

                        //フェード中を記録
                        FadeStatus = FADESTATUS.FADEIN_NOW;

                        param = (MessageObject_FadePraram)msg.Param;
                        callback_complete = param.callback_fadecomplete;

                        //フェードにかかる時間をセットする
                        TimePerser.SetTime(GData.gameMainTotalTime, param.time);

                        //フェード用GameObjectを有効化
                        this.GameMainObject.guiController.EnableFadeGUIPanel(true);

                        //外部登録Obj
                        fadeobject = param.fadeobject;
                    }
                    break;

                case Message_FadeCancel:
                    {

                    }
                    break;

                case Message_JustComplete:

                    if(JustEnd)
                        return null;

                    JustEnd = true;
                    // Writes the current game time into TimePerser.e_time, the same TimePerser the
                    // running handler checks on its next LateUpdate.
                    TimePerser.e_time = GData.gameMainTotalTime;

                    break;
            }
            return null;
        }
        #endregion メッセージハンドラー

    }
}
