// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Rhino.Mocks.Interfaces;

namespace Rhino.Mocks
{
	/// <summary>
	/// Records the calls made while Stub runs, and answers later calls with the first recorded
	/// call that matches them and has repeats left, or else with the return type's default.
	/// </summary>
	internal class StubInterceptor : IInterceptor
	{
		private readonly List<RecordedCall> _recordedCalls = new List<RecordedCall>();
		private bool _recording;

		public
		IMethodOptions<object> Record(Action call)
		{
			var count = _recordedCalls.Count;
			_recording = true;
			try
			{
				call();
			}
			finally
			{
				_recording = false;
			}
			if (_recordedCalls.Count == count)
				throw new InvalidOperationException("The action made no call on the stub.");
			return _recordedCalls[_recordedCalls.Count - 1];
		}

		public
		void Intercept(IInvocation invocation)
		{
			if (_recording)
			{
				_recordedCalls.Add(new RecordedCall(invocation.Method, invocation.Arguments));
				invocation.ReturnValue = DefaultOf(invocation.Method.ReturnType);
				return;
			}
			var recordedCall = _recordedCalls.FirstOrDefault(c => c.Answers(invocation.Method, invocation.Arguments));
			invocation.ReturnValue = recordedCall == null ? DefaultOf(invocation.Method.ReturnType) : recordedCall.Answer();
		}

		internal static
		object DefaultOf(Type type)
		{
			return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
		}
	}
}
