/*
 * Tests SubCommandSupporter dispatch through SupporterForTestCommand, a subclass whose public
 * methods mark themselves as called. The tests expect Invoke's first argument to select a method,
 * with "simple" reaching DoSimple and "string" reaching DoString, and any further arguments to
 * become that method's parameters. An unmatched name or a wrongly typed argument must raise
 * ArgumentException, and a wrong argument count TargetParameterCountException.
 * ValidClassForTestCommand, also declared here, is an ICommand that does nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Solleren.Debug.Commands;
using SharpUnit;


namespace Solleren.Tests.Units
{
	public class SubCommandSupporter_Test : TestCase
	{
		public SubCommandSupporter_Test()
		{
		}

		public override void SetUp()
		{
		}

		public override void TearDown()
		{
		}

		[UnitTest]
		public void ShouldCallSubCommandMethodDoSimple()
		{
			var supporter = new SupporterForTestCommand();
			
			supporter.Invoke("simple");
			Assert.True(supporter.IsCalledSubCommand("DoSimple"));
		}
		
		[UnitTest]
		public void ShouldThrowArgumentExceptionWithNotImplementMethodMessage()
		{
			var supporter = new SupporterForTestCommand();
			var isSuccess = false;
			
			
			try
			{
				supporter.Invoke("smpl");
				isSuccess = false;
				return;
			}
			catch ( ArgumentException )
			{
				isSuccess = true;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldCallSubCommandMethodDoString()
		{
			var supporter = new SupporterForTestCommand();
			
			supporter.Invoke("string", "message");
			Assert.True(supporter.IsCalledSubCommand("DoString"));
		}
		
		[UnitTest]
		public void ShouldThrowTargetParameterCountException()
		{
			var supporter = new SupporterForTestCommand();
			var isSuccess = false;
			
			
			try
			{
				// Three values follow "string", but DoString takes one parameter.
				supporter.Invoke("string", "invalid", "argument", "count");
				isSuccess = false;
				return;
			}
			catch ( TargetParameterCountException )
			{
				isSuccess = true;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldThrowArgumentExceptionWithFailedToConvertParametersMessage()
		{
			var supporter = new SupporterForTestCommand();
			var isSuccess = false;
			
			try
			{
				// The int 100 cannot bind to DoString's string parameter.
				supporter.Invoke("string", 100);
				isSuccess = false;
				return;
			}
			catch ( ArgumentException )
			{
				isSuccess = true;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
	}
}

namespace Solleren.Debug.Commands
{
	public class SupporterForTestCommand : Helpers.SubCommandSupporter
	{
		private Dictionary<string, bool> SubCommandMethodCalled = new Dictionary<string, bool>();
		
		public SupporterForTestCommand()
		{
			SubCommandMethodCalled.Clear();
			// Public, Instance and DeclaredOnly together pick up DoSimple, DoString and
			// IsCalledSubCommand but no inherited methods, so each starts false and
			// IsCalledSubCommand can query them before any call.
			var methodInfos = this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly );
			foreach ( var methodInfo in methodInfos )
			{
				SubCommandMethodCalled[methodInfo.Name] = false;
			}
		}

		public void DoSimple()
		{
			// GetCurrentMethod().Name yields this method's own name, DoSimple, which matches the
			// key the constructor seeded.
			SubCommandMethodCalled[MethodBase.GetCurrentMethod().Name] = true;
		}
		
		public void DoString(string str)
		{
			SubCommandMethodCalled[MethodBase.GetCurrentMethod().Name] = true;
		}

		public bool IsCalledSubCommand(string methodName)
		{
			return SubCommandMethodCalled[methodName];
		}
	}

	public class ValidClassForTestCommand : ICommand
	{
		public ValidClassForTestCommand()
		{
		}

		/// <summary>
		/// Takes any number of arguments, including none, and returns without reading them.
		/// </summary>
		public void Invoke( params object[] arguments )
		{
		}
	}
}
