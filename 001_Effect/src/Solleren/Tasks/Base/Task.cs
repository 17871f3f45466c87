using UnityEngine;

namespace Solleren.Tasks.Base
{
  /// <summary>
  /// ゲームロジックの基底クラス
  /// </summary>
  public abstract class Task
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="taskType">タスクタイプ</param>
    /// <param name="priority">優先度</param>
    public Task(TaskType taskType, int priority)
    {
      //優先度と種類を格納
      Priority = priority;
      // TaskType and Priority are fixed at construction; TaskId is assigned later through its
      // public setter.
      TaskType = taskType;
      // A new task starts out not released.
      IsReleased = false;
    }

    /// <summary>
    /// タスクID
    /// </summary>
    public uint TaskId { get; set; }

    /// <summary>
    /// タスクタイプを取得する
    /// </summary>
    public TaskType TaskType { get; private set; }

    /// <summary>
    /// 優先度
    /// </summary>
    public int Priority { get; private set; }

    /// <summary>
    /// データ
    /// </summary>
    public object Data { get; set; }

    /// <summary>
    /// フェードデータ
    /// </summary>
    public object FadeData { get; set; }

    /// <summary>
    /// 開放済み
    /// </summary>
    public bool IsReleased { get; set; }

    /// <summary>
    /// タスクが生成された際に一度だけ呼ばれる
    /// </summary>
    public virtual void Start()
    {
    }

    /// <summary>
    /// 固定間隔実行関数
    /// </summary>
    public virtual void FixedUpdate()
    {
    }

    /// <summary>
    /// メインループの先頭で呼ばれる
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// メインループの最後で呼ばれる
    /// </summary>
    public virtual void LateUpdate()
    {
    }

    /// <summary>
    /// メッセージを受け取る
    /// </summary>
    /// <param name="message">受け取るメッセージ</param>
    public abstract object HandleMessage(Message message);

    /// <summary>
    /// タスクの追加時に呼ばれる
    /// </summary>
    public virtual void OnAddTask()
    {
    }

    /// <summary>
    /// 開放
    /// </summary>
    public virtual void OnRelease()
    {
    }
  }
}
