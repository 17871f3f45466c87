/*
 * Tests Logger priority filtering by giving the Logger instance a LogTargetForTest, a target that
 * only records which of its Notice, Warning and Error methods were reached. Init gives each test a
 * new target and clears the filter for every Priority, so flags and filters from an earlier test
 * do not carry over. Tests then log and read back the flags; a filter set on one priority must
 * block only that priority.
 */
using System;
using Solleren.Debug;
using Solleren.Debug.Loggers;
using SharpUnit;
using System.Collections.Generic;

namespace Solleren.Tests.Units
{
	public class LogTargetForTest : ILogTarget
	{
		public LogTargetForTest()
		{
			// Seeds a false entry for every Priority value, so IsCalled can be asked about any
			// priority without a missing-key exception.
			isCalled = new Dictionary<Logger.Priority, bool>();
			isCalled.Clear();
			var priorities = Enum.GetValues(typeof (Logger.Priority));
			foreach ( var p in priorities)
			{
				isCalled.Add((Logger.Priority)p, false);
			}
		}

		private Dictionary<Logger.Priority, bool> isCalled;

		public void Notice(string msg)
		{
			isCalled[Logger.Priority.Notice] = true;
		}

		public void Warning(string msg)
		{
			isCalled[Logger.Priority.Warning] = true;
		}

		public void Error(string msg)
		{
			isCalled[Logger.Priority.Error] = true;
		}
		
		/// <summary>
		/// Returns true once the matching method has run since construction; nothing here resets a
		/// flag.
		/// </summary>
		public bool IsCalled( Logger.Priority priority ) 
		{
			return isCalled[priority];
		}
	}

	/// <summary>
	/// Logger に対してのテストクラスです.
	/// </summary>
	public class Logger_Test : TestCase
	{
		private LogTargetForTest logTarget;

		private Logger logger;
		
		public Logger_Test()
		{
		}

		/// <summary>
		/// テストの前処理を定義した， Setup インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void SetUp()
		{
			logger = Logger.Instance;
		}

		/// <summary>
		/// テストの事後処理を定義した， Teardown インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void TearDown()
		{
		}

		public void Init()
		{
			logTarget = new LogTargetForTest();
			logger.Initialize(logTarget);
			// Enum.GetValues yields every declared Priority, so no filter stays set from a
			// previous test on the same logger.
			foreach ( Logger.Priority p in Enum.GetValues(typeof (Logger.Priority)) )
			{
				logger.UnsetFilter(p);
			}
		}

		[UnitTest]
		public void CallNoticeMethodWhenNoFilter()
		{
			Init();

			logger.UnsetFilter(Logger.Priority.Notice);
			logger.Notice("notice");

			Assert.True(logTarget.IsCalled(Logger.Priority.Notice));
		}

		[UnitTest]
		public void CallWarningMethodWhenNoFilter()
		{
			Init();

			logger.UnsetFilter(Logger.Priority.Warning);
			logger.Warning("warning");

			Assert.True(logTarget.IsCalled(Logger.Priority.Warning));
		}

		[UnitTest]
		public void CallErrorMethodWhenNoFilter()
		{
			Init();

			logger.UnsetFilter(Logger.Priority.Error);
			logger.Error("error");

			Assert.True(logTarget.IsCalled(Logger.Priority.Error));
		}

		[UnitTest]
		public void NotCallNoticeMethodWhenFilteredNotice()
		{
			Init();

			logger.SetFilter(Logger.Priority.Notice);
			logger.Notice("notice");
			logger.Warning("warning");
			logger.Error("error");

			AssertFiltered( Logger.Priority.Notice );
		}

		[UnitTest]
		public void NotCallWarningMethodWhenFilteredWarning()
		{
			Init();

			logger.SetFilter(Logger.Priority.Warning);
			logger.Notice("notice");
			logger.Warning("warning");
			logger.Error("error");

			AssertFiltered( Logger.Priority.Warning );
		}

		
		[UnitTest]
		public void NotCallErrorMethodWhenFilteredError()
		{
			Init();

			logger.SetFilter(Logger.Priority.Error);
			logger.Notice("notice");
			logger.Warning("warning");
			logger.Error("error");

			AssertFiltered( Logger.Priority.Error );
		}

		/// <summary>
		/// Expects the filtered priority uncalled and every other one called, which holds only if
		/// the test logged at all of them; a Priority with no logging call would stay false and
		/// fail. The int casts compare the enum values that Enum.GetValues returns boxed.
		/// </summary>
		private void AssertFiltered( Logger.Priority filteredPriority )
		{
			var priorities = Enum.GetValues(typeof (Logger.Priority));
			foreach ( var p in priorities )
			{
				if ( (int)p == (int)filteredPriority )
				{
					Assert.False(logTarget.IsCalled((Logger.Priority)p));
					continue;
				}

				Assert.True(logTarget.IsCalled((Logger.Priority)p));
			}
		}
	}
}
