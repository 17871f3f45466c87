/*
 * Drives DebugCommandSystem.Execute by command name, with and without arguments, and declares the
 * integer-checking command that one test needs. Each test sets a flag in try or catch and asserts
 * it in finally, which runs after either return, so the assertion sees whether Execute threw.
 * Valid names must run without throwing; an unknown name, or an argument that fails integer
 * parsing, must throw.
 */
using SharpUnit;
using Solleren.Debug.Commands;

namespace Solleren.Tests.Units
{
	/// <summary>
	/// DebugCommandSystem に対してのテストクラスです.
	/// </summary>
	public class DebugCommandSystem_Test : TestCase
	{
		private DebugCommandSystem debugCommandSystem;

		public DebugCommandSystem_Test()
		{
		}

		/// <summary>
		/// テストの前処理を定義した， Setup インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void SetUp()
		{
			debugCommandSystem = DebugCommandSystem.Instance;
		}

		/// <summary>
		/// テストの事後処理を定義した， Teardown インスタンスメソッドをオーバーライドさせます.
		/// </summary>
		public override void TearDown()
		{
		}
		
		[UnitTest]
		public void ShouldCallValidClassForTestCommandInvokeWithoutArguments()
		{
			var isSuccess = false;
			
			try
			{
				debugCommandSystem.Execute("valid_class_for_test");
				isSuccess = true;
				return;
			}
			catch
			{
				isSuccess = false;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldCallValidClassForTestCommandInvokeWithOneStringArgument()
		{
			var isSuccess = false;
			
			try
			{
				debugCommandSystem.Execute("valid_class_for_test", "param1");
				isSuccess = true;
				return;
			}
			catch
			{
				isSuccess = false;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldCallValidClassForTestCommandInvokeWithStringAndIntegerArguments()
		{
			var isSuccess = false;
			
			try
			{
				debugCommandSystem.Execute("valid_class_for_test", "param1", 100, "param2");
				isSuccess = true;
				return;
			}
			catch
			{
				isSuccess = false;
				return;
			}
			finally
			{
				Assert.True(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldThrowExceptionWhenExecuteInvalidClass()
		{
			var isSuccess = false;
			
			try
			{
				debugCommandSystem.Execute("invalid_class_for_test");
				isSuccess = true;
				return;
			}
			catch
			{
				isSuccess = false;
				return;
			}
			finally
			{
				Assert.False(isSuccess);
			}
		}
		
		[UnitTest]
		public void ShouldThrowCommandArgumenTypeExceptionWhenArgumentCannotCastToInteger()
		{
			var isSuccess = false;
			
			try
			{
				// The catch is untyped, so any exception counts as success here, not only
				// CommandArgumentTypeException.
				debugCommandSystem.Execute("need_integer_argument_for_test", "abc");
				isSuccess = false;
				return;
			}
			catch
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
	public class NeedIntegerArgumentForTestCommand : ICommand
	{
		public NeedIntegerArgumentForTestCommand()
		{
		}

		/// <summary>
		/// Throws CommandArgumentTypeException when the first argument is a string that
		/// int.TryParse rejects, such as "abc"; "42" returns normally. The first argument must be
		/// present and be a string, or the index or the cast throws before any parsing.
		/// </summary>
		public void Invoke( params object[] arguments )
		{
			var value = 0;
			if (int.TryParse((string)arguments[0], out value))
			{
			}
			else
			{
				throw new CommandArgumentTypeException("argument is not integer");
			}
		}
	}
}
