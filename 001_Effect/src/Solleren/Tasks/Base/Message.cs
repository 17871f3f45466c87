namespace Solleren.Tasks.Base
{
  /// <summary>
  /// 送信メッセージクラス
  /// </summary>
  public class Message
  {
    /// <summary>
    /// タスクタイプ指定メッセージング用インスタンス生成
    /// </summary>
    /// <param name="targetTaskType">対象のタスクタイプ</param>
    /// <param name="messageID">メッセージのID</param>
    /// <param name="param">メッセージのパラメータ</param>
    public Message(TaskType targetTaskType, int messageID, object param)
    {
      TargetTaskType = targetTaskType;
      // A task ID of 0 marks a message addressed by task type rather than by ID.
      TargetTaskId = 0;
      ID = messageID;
      Param = param;
    }

    /// <summary>
    /// タスクID指定メッセージング用インスタンス生成
    /// </summary>
    /// <param name="targetTaskId">対象のタスクID</param>
    /// <param name="messageID">メッセージのID</param>
    /// <param name="param">メッセージのパラメータ</param>
    public Message(uint targetTaskId, int messageID, object param)
    {
      // Messages sent by ID carry the Broadcast type instead of a specific target type.
      TargetTaskType = TaskType.Broadcast;
      TargetTaskId = targetTaskId;
      ID = messageID;
      Param = param;
    }

    /// <summary>
    /// 送信先のブループインデックス
    /// </summary>
    public TaskType TargetTaskType { get; private set; }

    /// <summary>
    /// 送信先のタスクID
    /// </summary>
    public uint TargetTaskId { get; private set; }
    
    /// <summary>
    /// メッセージのID
    /// </summary>
    public int ID { get; private set; }

    /// <summary>
    /// メッセージのパラメータ
    /// </summary>
    public object Param { get; private set; }

    /// <summary>
    /// グローバルサービスで送信するメッセージ_パケット送信
    /// </summary>
    public const int GlobalMessage_SendPacket = 1;
  }
}
