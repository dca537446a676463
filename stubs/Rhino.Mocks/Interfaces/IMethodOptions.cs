// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls.
using System;

namespace Rhino.Mocks.Interfaces
{
	/// <summary>
	/// How a recorded call of a stub is answered.
	/// </summary>
	public interface IMethodOptions<T>
	{
		IRepeat<T> Repeat { get; }

		IMethodOptions<T> Return(T objToReturn);

		IMethodOptions<T> Throw(Exception exception);

		IMethodOptions<T> IgnoreArguments();
	}
}
