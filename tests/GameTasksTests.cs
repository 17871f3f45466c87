/*
 * Tests the task scheduler and the random helper. The Recorder tasks all write their calls into
 * one shared list, so each test checks the order of that list. Each test builds its own scheduler
 * and calls Awake before adding tasks.
 */
using System.Collections.Generic;
using Solleren.Tasks;
using Solleren.Tasks.Base;
using Xunit;

namespace Tests
{
	public class GameTasksTests
	{
		/// <summary>
		/// Logs each call as its name plus the call, and answers every message with its name, so a
		/// return value shows which task handled it.
		/// </summary>
		class Recorder : Task
		{
			readonly string m_Name;
			readonly List<string> m_Log;
			public Recorder(string name, TaskType type, int priority, List<string> log) : base(type, priority) { m_Name = name; m_Log = log; }
			public override void Update() { m_Log.Add(m_Name + ".Update"); }
			public override void OnRelease() { m_Log.Add(m_Name + ".OnRelease"); }
			public override object HandleMessage(Message message) { m_Log.Add(m_Name + ".Msg" + message.ID); return m_Name; }
		}

		[Fact]
		public void TasksRunByPriorityAndReleaseWaitsForLateUpdate()
		{
			List<string> log = new List<string>();
			TaskScheduler scheduler = new TaskScheduler(null);
			scheduler.Awake();
			scheduler.AddTask(new Recorder("late", TaskType.FieldTask, 60, log));
			uint firstId = scheduler.AddTask(new Recorder("first", TaskType.NetworkTask, 50, log));
			scheduler.AddTask(new Recorder("second", TaskType.CheckVersion, 50, log));

			// Priority 50 runs before 60, and the two tasks at 50 run in the order they were
			// added.
			scheduler.Update();
			Assert.Equal(new[] { "first.Update", "second.Update", "late.Update" }, log);

			log.Clear();
			// The sent message waits and is delivered only after the LateUpdate below, following
			// first's OnRelease.
			scheduler.SendMessage(TaskType.CheckVersion, 7, null);
			scheduler.ReleaseTask(firstId);
			// Once released, the task is still registered but GetTask no longer returns it; Update
			// skips it, and it leaves, with OnRelease, only at LateUpdate.
			Assert.True(scheduler.TryGetTask(TaskType.NetworkTask));
			Assert.Null(scheduler.GetTask(TaskType.NetworkTask));
			scheduler.Update();
			scheduler.LateUpdate();
			Assert.Equal(new[] { "second.Update", "late.Update", "first.OnRelease", "second.Msg7" }, log);
			Assert.False(scheduler.TryGetTask(TaskType.NetworkTask));
		}

		[Fact]
		public void BroadcastReachesEveryTaskAndIdReachesOne()
		{
			List<string> log = new List<string>();
			TaskScheduler scheduler = new TaskScheduler(null);
			scheduler.Awake();
			scheduler.AddTask(new Recorder("a", TaskType.NetworkTask, 50, log));
			uint idB = scheduler.AddTask(new Recorder("b", TaskType.FieldTask, 50, log));

			// A broadcast reaches each task in turn and returns the last handler's answer, here
			// b's.
			Assert.Equal("b", scheduler.PostMessage(TaskType.Broadcast, 1, null));
			Assert.Equal("b", scheduler.PostMessage(idB, 2, null));
			// An id that no task has reaches none and gives null.
			Assert.Null(scheduler.PostMessage(idB + 1, 3, null));
			Assert.Equal(new[] { "a.Msg1", "b.Msg1", "b.Msg2" }, log);
		}

		[Fact]
		public void RandomIntWithBoundsIncludesBothEnds()
		{
			Oblefen.Random.Initialize();
			HashSet<int> seen = new HashSet<int>();
			for (int i = 0; i < 200; i++)
			{
				// The two-bound form includes its upper bound; the one-bound form stays below it.
				seen.Add(Oblefen.Random.GetRandomInt(0, 1));
				Assert.InRange(Oblefen.Random.GetRandomInt(3), 0, 2);
			}
			Assert.Equal(new HashSet<int> { 0, 1 }, seen);
		}
	}
}
