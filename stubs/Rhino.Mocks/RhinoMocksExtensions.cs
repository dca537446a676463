// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls.
using System;
using Rhino.Mocks.Interfaces;

namespace Rhino.Mocks
{
	/// <summary>
	/// Records the answer of a stub's call.
	/// </summary>
	public static class RhinoMocksExtensions
	{
		/// <summary>
		/// Runs the action against the stub and records the call it makes; the options returned
		/// say how later calls of that method are answered.
		/// </summary>
		public static
		IMethodOptions<object> Stub<T>(this T mock, Action<T> action) where T : class
		{
			StubInterceptor interceptor;
			if (!MockRepository.Interceptors.TryGetValue(mock, out interceptor))
				throw new InvalidOperationException("The object is not a stub made by MockRepository.");
			return interceptor.Record(delegate { action(mock); });
		}
	}
}
