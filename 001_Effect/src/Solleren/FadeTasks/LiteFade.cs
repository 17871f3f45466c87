/*
 * Static helpers that make sure a FadeTask is registered and post fade messages to it, plus the
 * parameter object those messages carry. FadeOut and FadeIn add a FadeTask with priority 60 when
 * none exists and then post their message, while FadeJustEnd posts only to an existing task. The
 * status queries read FadeTask's static fields, so they answer even when no task is registered.
 */
using UnityEngine;

namespace Solleren.FadeTasks
{
    /// <summary>
    /// タスクのクラスライブラリ群だよ♪
    /// このクラスでは簡単にフェードをかける為の関数が使用できるよ。
    ///  ・FadeOut
    ///  ・FadeIn
    /// </summary>
    public class LiteFade
    {
        /// <summary>
        /// フェードアウトする(指定時間でシーンEndオブジェクトにフェードがかかる)
        /// </summary>
        public static void FadeOut(float time,Color color, DelegateEndFadeComplete complete, object Set)
        {
            if(!GData.TryGetTask(Tasks.Base.TaskType.FadeTask))
            {
                // A new task is created only if none exists, so a fade started while another runs
                // goes to the same task and replaces its handler.
                GData.AddTask(new FadeTask(60, GData.gameMainObject));
            }

            //POST FadeOut
            GData.PostMessage(Tasks.Base.TaskType.FadeTask, FadeTask.Message_FadeOut, new MessageObject_FadePraram(time,complete,Set,color));
        }
        
        /// <summary>
        /// フェードインする(指定時間でシーンEndオブジェクトにフェードがかかる)
        /// </summary>
        public static void FadeIn(float time, Color color, DelegateEndFadeComplete complete, object Set)
        {
            if (!GData.TryGetTask(Tasks.Base.TaskType.FadeTask))
            {
                GData.AddTask(new FadeTask(60, GData.gameMainObject));
            }

            //POST FadeIn
            GData.PostMessage(Tasks.Base.TaskType.FadeTask, FadeTask.Message_FadeIn, new MessageObject_FadePraram(time,complete,Set,color));
        }

        public static void FadeJustEnd()
        {
            if (!GData.TryGetTask(Tasks.Base.TaskType.FadeTask))
            {
                // With no task registered there is no fade to end, so nothing is posted.
                return;
            }

            GData.PostMessage(Tasks.Base.TaskType.FadeTask, FadeTask.Message_JustComplete, null);
        }
        
        /// <summary>
        /// フェードアウトしているか
        /// </summary>
        public static bool IsFadeOut()
        {
            return FadeTask.IsFadeOut();
        }



        public static Color IsLastFadeOutColor()
        {
            // Holds the colour of the last completed fade-out, even after that task has been
            // released.
            return FadeTask.FadeLastColor;
        }

    }

    /// <summary>
    /// フェードパラメータオブジェクト
    /// </summary>
    public class MessageObject_FadePraram
    {
        public float time;
        public DelegateEndFadeComplete callback_fadecomplete;
        public object fadeobject;
        /// <summary>
        /// FadeTask uses only the r, g and b of this colour; the fade sets the alpha itself.
        /// </summary>
        public UnityEngine.Color FadeColor;

        public MessageObject_FadePraram(float time, DelegateEndFadeComplete fadecomplete, object attachobject, Color color)
        {
            this.time = time;
            this.callback_fadecomplete = fadecomplete;
            this.fadeobject = attachobject;
            this.FadeColor = color;
        }

        public MessageObject_FadePraram(float time, DelegateEndFadeComplete fadecomplete, object attachobject)
        {
            this.time = time;
            this.callback_fadecomplete = fadecomplete;
            this.fadeobject = attachobject;
            // Without a colour argument the fade is black.
            this.FadeColor = new Color(0, 0, 0, 0);
        }
    }
}
