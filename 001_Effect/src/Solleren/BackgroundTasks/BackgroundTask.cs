/*
 * Holds the scene background as a task that reacts to numbered messages. When the task is added it
 * takes the BackgroundCreator from the object tagged Background, which must exist for the lookup
 * to succeed. A field-create message asks that creator for a field object by a uint id, a
 * field-delete message destroys it, and IsLoadField tracks which of the two last happened. The
 * skydome messages only set values and flags on SkydomeModel when it is non-null, and
 * HandleMessage returns null for every message.
 */
using System;

using UnityEngine;

using Solleren.Tasks.Base;
using Solleren.Skydomes;

namespace Solleren.BackgroundTasks
{
  /// <summary>
  /// バックグラウンドタスク
  /// </summary>
  public class BackgroundTask : Task
  {
    /// <summary>
    /// 開放
    /// </summary>
    public const int Message_Release = 20000;

    /// <summary>
    /// フィールド生成メッセージ
    /// </summary>
    public const int Message_FieldCreate = 20001;
    /// <summary>
    /// スカイドーム注視点移動メッセージ
    /// </summary>
    public const int Message_SkydomeLookAt = 20005;
    /// <summary>
    /// スカイドームアップデートメッセージ
    /// </summary>
    public const int Message_SkydomeUpdate = 20006;
    /// <summary>
    /// フィールド削除
    /// </summary>
    public const int Message_FiledDelete = 20008;
    /// <summary>
    /// スカイドーム削除
    /// </summary>
    public const int Message_SkydomeDelete = 20009;

    /// <summary>
    /// Set only by HandleMessage: IsLoadField turns true on field creation and false on deletion,
    /// and IsLoadSkydome is cleared by the skydome-delete message.
    /// </summary>
    public bool IsLoadField;
    public bool IsLoadSkydome;


    /// <summary>
    /// フィールドオブジェクト
    /// </summary>
    public GameObject FieldObject { get; private set; }

    /// <summary>
    /// スカイドームモデル
    /// </summary>
    public SkydomeModel SkydomeModel { get; private set; }

    /// <summary>
    /// 背景生成
    /// </summary>
    public BackgroundCreator BackgroundCreator { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="priority">優先度</param>
    public BackgroundTask(int priority)
        : base(TaskType.BackgroundTask, priority)
    {
        IsLoadField = false;
        IsLoadSkydome = false;
    }

    /// <summary>
    /// 背景がロードされたか
    /// </summary>
    public bool IsLoadBackGround()
    {
      // Only the field flag decides the result; the skydome flag is not consulted.
      if (IsLoadField)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// 活動前初期化
    /// </summary>
    private void PreEnetr()
    {

    }

    /// <summary>
    /// 画面遷移用初期化
    /// </summary>
    private void Enetr()
    {

    }

    /// <summary>
    /// 活動後初期化
    /// </summary>
    private void PreExit()
    {

    }

    /// <summary>
    /// タスク追加時処理
    /// </summary>
    public override void OnAddTask()
    {
      //タスク追加時は背景生成処理
      BackgroundCreator = GameObject.FindWithTag("Background").GetComponent<BackgroundCreator>();
    }

    /// <summary>
    /// 遅延アップデート処理
    /// </summary>
    public override void LateUpdate()
    {

    }

    /// <summary>
    /// タスク削除時の処理
    /// </summary>
    public override void OnRelease()
    {

    }

    /// <summary>
    /// メッセージ処理
    /// </summary>
    /// <param name="msg">メッセージ</param>
    public override object HandleMessage(Message msg)
    {
      if (GData.PatchManager.m_bDebugLog) UnityEngine.Debug.Log("BackgroundCreateTask.HandleMessage:" + msg.ID);
      // Each case unboxes Param to the exact type it expects, uint for field creation, bool for
      // look-at and Vector3 for update; any other boxed type throws InvalidCastException.
      switch (msg.ID)
      {
          //フィールド生成
          case Message_FieldCreate:
              //背景オブジェクト生成
              FieldObject = BackgroundCreator.CreateBackgroundObject((uint)msg.Param);
              // A second create without a delete replaces the reference without destroying the
              // earlier field object.
              IsLoadField = true;
              break;

          case Message_FiledDelete:
              UnityEngine.Object.Destroy(FieldObject);    //削除
              FieldObject = null;
              IsLoadField = false;
              break;
          //注視点設定
          case Message_SkydomeLookAt:
              if (SkydomeModel != null)
              {
                  SkydomeModel.Enabled = (bool)msg.Param;          //状態設定
                  SkydomeModel.Updater = true;
              }
              break;
          //スカイドーム更新
          case Message_SkydomeUpdate:
              if (SkydomeModel != null)
              {
                  SkydomeModel.Position = (Vector3)msg.Param;      //位置設定
                  SkydomeModel.Updater = true;
              }
              break;
          case Message_SkydomeDelete:
              if (SkydomeModel != null)
              {
                  SkydomeModel.Updater = true;
                  // The model is flagged for deletion instead of destroyed here, and IsLoadSkydome
                  // is cleared even when no model exists.
                  SkydomeModel.Deletion = true;

              }
              IsLoadSkydome = false;
              break;
          // Includes Message_Release, which has no case of its own and does nothing.
          default:
              break;
      }
      return null;
    }
  }
}
