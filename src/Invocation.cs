/*
 * Records one stubbed call on a mock as a lambda, with an optional return value, exception and
 * repeat count, and applies it through Rhino Mocks when Transfer runs. Transfer needs the compiled
 * lambda to be an Action<T> and stubs it on the given mock, or on the T resolved from the
 * container by name. It then applies Return, Throw and Repeat.Times where set, and IgnoreArguments
 * every time. UpdateRepeatCount compares against another invocation of the same type with an equal
 * expression: a lower own priority marks this one overridden so Transfer skips it, and otherwise
 * an unset repeat count becomes 1.
 */
using System;
using System.Linq.Expressions;
using Unity;
using Rhino.Mocks;
using Rhino.Mocks.Interfaces;

namespace TestByWire
{
	/// <summary>
	/// The non-generic base of every recorded invocation.
	/// </summary>
	public abstract class Invocation
	{
	}

	public class Invocation <T> : Invocation, IInvocationUpdater, ITerminalInvocation where T : class
	{
		private readonly LambdaExpression _expression;
		private readonly string _name;
		private readonly Priority _priority;
		private readonly T _mock;
		private object _returnValue;
		private bool _returnSet;
		private Exception _exceptionToThrow;
		private bool _overriden;
		/// <summary>
		/// A value of -1 means no count is set; any value from 0 up is passed to Repeat.Times.
		/// </summary>
		private int _repeatCount = -1;
		private static LambdaExpressionComparer _comparer = new LambdaExpressionComparer();

		internal
		Invocation(LambdaExpression expression, string name, Priority priority, T mock)
		{
			_expression = expression;
			_name = name;
			_priority = priority;
			_mock = mock;
		}

		public
		ITerminalInvocation Returns(object returnValue)
		{
			_returnSet = true;
			_returnValue = returnValue;
			return this;
		}

		public
		void Repeat(int repeatCount)
		{
			_repeatCount = repeatCount;
		}

		void IInvocationUpdater.Transfer(IUnityContainer container)
		{
			if (_overriden)
				return;
			var compiled = _expression.Compile();
			IMethodOptions<object> stub;
			if (compiled is Action<T>)
				stub = (_mock ?? container.Resolve<T>(_name)).Stub((Action<T>)compiled);
			else
				throw new InvalidOperationException("compileType, not found");
			if (_returnSet)
				stub.Return(_returnValue);
			if (_exceptionToThrow != null)
				stub.Throw(_exceptionToThrow);
			if (_repeatCount > -1)
				stub.Repeat.Times(_repeatCount);
			stub.IgnoreArguments();
		}

		public
		void Throws(Exception exceptionToThrow)
		{
			_exceptionToThrow = exceptionToThrow;
		}

		void IInvocationUpdater.UpdateRepeatCount(object obj)
		{
			if (obj == null)
				return;
			if (GetType() != obj.GetType())
				return;
			var input = (Invocation<T>)obj;
			if (_comparer.Compare(_expression, input._expression) == 0)
			{
				if (_priority < input._priority)
				{
					_overriden = true;
					return;
				}
				if (_repeatCount == -1)
					_repeatCount = 1;
			}
		}
	}
}
