/*
 * Runs game tasks in a priority-ordered linked list and routes messages between them. Awake must
 * be called first because it creates the list and the queue. Each frame phase calls the matching
 * method on every task not yet released. At the end of LateUpdate, released tasks get OnRelease
 * and are removed, and then queued messages are delivered. Releasing only sets a flag, so no
 * removal happens while a frame loop is walking the list.
 */
using System.Collections.Generic;
using Solleren.Tasks.Base;

namespace Solleren.Tasks
{
public class TaskScheduler
{

	/// <summary>
	/// Initial capacity of the message queue, not a limit on it.
	/// </summary>
	const int taskCapacity = 100;
	/// <summary>
	/// Next id to hand out; starts at 1 because a target id of 0 means addressing by task type in
	/// PostMessage.
	/// </summary>
	uint NextTaskID;

	public TaskScheduler(GameMainObject parent){
		Parent = parent;
		NextTaskID = 1;
	}

	private LinkedList<Task> TaskPriorityList {get;set;}
	private Queue<Message> MessageQueue {get;set;}


	private GameMainObject Parent {get;set;}

    delegate void UpdateFunc(Task task);

    public void Awake()
    {
        TaskPriorityList = new LinkedList<Task>();
        MessageQueue = new Queue<Message>(taskCapacity);
    }

    public void Start()
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (!node.Value.IsReleased)
            {
                node.Value.Start();
            }
        }
    }

    public void FixedUpdate()
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (!node.Value.IsReleased)
            {
                node.Value.FixedUpdate();
            }
        }
    }

    public void Update()
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (!node.Value.IsReleased)
            {
                node.Value.Update();
            }
        }
    }

    public void LateUpdate()
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (!node.Value.IsReleased)
            {
                node.Value.LateUpdate();
            }
        }

        // Removal and queued delivery come after every task's LateUpdate, so messages sent with
        // SendMessage reach tasks at the end of the frame. Messages queued while draining are
        // delivered in the same loop.
        this.RemoveFinishedOrExpiredTasks();

        while (MessageQueue.Count > 0){
            Message msg = MessageQueue.Dequeue();
            this.PostMessage(msg);
        }
    }

    /// <summary>
    /// Assigns an id, then inserts the task before the first one with a strictly larger Priority,
    /// so smaller values run first and equal priorities keep insertion order. E.g. priorities 1, 3,
    /// 3 plus a new 3 gives 1, 3, 3, 3 with the new task last. OnAddTask runs after insertion.
    /// </summary>
    public uint AddTask(Task task)
    {
        LinkedListNode<Task> node = TaskPriorityList.First;
        task.TaskId = NextTaskID;
        NextTaskID++;
        // After wrapping past uint.MaxValue, 0 is skipped so ids stay nonzero.
        if (NextTaskID == 0){
            NextTaskID++;
        }
        while (node != null)
        {
            if (node.Value.Priority > task.Priority)
            {
                TaskPriorityList.AddBefore(node, task);
                task.OnAddTask();
                return task.TaskId;
            }
            node = node.Next;
        }

        TaskPriorityList.AddLast(task);
        task.OnAddTask();
        return task.TaskId;
    }

    /// <summary>
    /// Flags every task of that type; none is removed before the end of LateUpdate.
    /// </summary>
    public void ReleaseTask(TaskType type)
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (type == node.Value.TaskType){
				ReleaseTask(node.Value);
			}
        }
    }

    public void ReleaseTask(uint taskId) {
    	Task task = this.GetTask(taskId);
    	if (task != null){
			ReleaseTask(task);
    	}
    }
	
    /// <summary>
    /// Only sets the flag; OnRelease and removal come from RemoveFinishedOrExpiredTasks. Released
    /// tasks are skipped by the frame updates and GetTask(TaskType) but still receive PostMessage.
    /// </summary>
    public void ReleaseTask(Task task) {
		task.IsReleased = true;
	}


    public void ReleaseAllTask()
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
			ReleaseTask(node.Value);
        }
    }

    /// <summary>
    /// Walks from the tail and takes the previous node before the current one may be removed, so
    /// removal does not break the walk.
    /// </summary>
    private void RemoveFinishedOrExpiredTasks()
    {
        LinkedListNode<Task> node = TaskPriorityList.Last;
        while (node != null)
        {
            LinkedListNode<Task> cacheNode;
            if (TryGetTask(node.Value, out cacheNode))
            {
                node = cacheNode.Previous;

                if (cacheNode.Value.IsReleased)
                {
                    cacheNode.Value.OnRelease();
                    TaskPriorityList.Remove(cacheNode);
                }
            }
        }
    }    

    #region for Scheduling
    /// <summary>
    /// Linear search for the node holding this exact task.
    /// </summary>
    public bool TryGetTask(Task pointer, out LinkedListNode<Task> task)
    {
        task = TaskPriorityList.Find(pointer);
        return task != null;
    }
    #endregion

    #region for communication
    /// <summary>
    /// Deferred delivery: the message is passed to PostMessage at the end of the next LateUpdate.
    /// </summary>
    public void SendMessage(TaskType targetTaskType, int messageID, object param){
    	this.MessageQueue.Enqueue(new Message(targetTaskType, messageID, param));
    }

    public void SendMessage(uint taskId, int messageID, object param){
    	this.MessageQueue.Enqueue(new Message(taskId, messageID, param));
    }

    public object PostMessage(TaskType targetTaskType, int messageID, object param)
    {
    	return this.PostMessage(new Message(targetTaskType, messageID, param));
    }

    public object PostMessage(uint taskId, int messageID, object param)
    {
    	return this.PostMessage(new Message(taskId, messageID, param));
    }

    /// <summary>
    /// A nonzero target id goes to that single task, and its result is returned; null if no task
    /// has the id. Otherwise Broadcast goes to every task and the result is the last
    /// handler's. Released tasks still in the list are included.
    /// </summary>
    public object PostMessage(Message msg){
        object ret = null;

    	for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
            if (msg.TargetTaskId != 0){
                if (msg.TargetTaskId == node.Value.TaskId){
                    return node.Value.HandleMessage(msg);
                }
            } else if ((msg.TargetTaskType == TaskType.Broadcast) || (msg.TargetTaskType == node.Value.TaskType)){
                ret = node.Value.HandleMessage(msg);
            }
        }
        return ret;
    }

    #endregion

    #region for system check
    /// <summary>
    /// Counts released tasks still in the list as present, unlike GetTask(TaskType).
    /// </summary>
    public bool TryGetTask(TaskType targetTaskType)
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
        	if (targetTaskType == node.Value.TaskType){
        		return true;
        	}
        }    	
        return false;
    }

    /// <summary>
    /// Returns a task by id even if it is released.
    /// </summary>
    public Task GetTask(uint taskId)
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
        	if (taskId == node.Value.TaskId){
        		return node.Value;
        	}
        }    	
        return null;
    }

    public Task GetTask(TaskType targetTaskType)
    {
        for (LinkedListNode<Task> node = TaskPriorityList.First; node != null; node = node.Next)
        {
        	if ((targetTaskType == node.Value.TaskType) && !(node.Value.IsReleased)){
        		return node.Value;
        	}
        }    	
        return null;
    }

    #endregion

}

}
