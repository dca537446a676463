// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls.
using System;
using System.Linq;
using System.Reflection;
using Rhino.Mocks.Interfaces;

namespace Rhino.Mocks
{
	/// <summary>
	/// One call recorded on a stub, with the answer it gives and how many times it gives it.
	/// </summary>
	internal class RecordedCall : IMethodOptions<object>, IRepeat<object>
	{
		private readonly MethodInfo _method;
		private readonly object[] _arguments;
		private object _returnValue;
		private Exception _exception;
		private bool _ignoreArguments;
		/// <summary>
		/// -1 answers every time.
		/// </summary>
		private int _repeatsLeft = -1;

		public
		RecordedCall(MethodInfo method, object[] arguments)
		{
			_method = method;
			_arguments = arguments;
			_returnValue = StubInterceptor.DefaultOf(method.ReturnType);
		}

		public
		IRepeat<object> Repeat { get { return this; } }

		public
		IMethodOptions<object> Return(object objToReturn)
		{
			_returnValue = objToReturn;
			return this;
		}

		public
		IMethodOptions<object> Throw(Exception exception)
		{
			_exception = exception;
			return this;
		}

		public
		IMethodOptions<object> IgnoreArguments()
		{
			_ignoreArguments = true;
			return this;
		}

		public
		IMethodOptions<object> Times(int count)
		{
			_repeatsLeft = count;
			return this;
		}

		public
		bool Answers(MethodInfo method, object[] arguments)
		{
			return _repeatsLeft != 0 && method == _method && (_ignoreArguments || _arguments.SequenceEqual(arguments));
		}

		public
		object Answer()
		{
			if (_repeatsLeft > 0)
				_repeatsLeft--;
			if (_exception != null)
				throw _exception;
			return _returnValue;
		}
	}
}
