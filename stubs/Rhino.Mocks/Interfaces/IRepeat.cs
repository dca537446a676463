// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls.
namespace Rhino.Mocks.Interfaces
{
	/// <summary>
	/// How many times a recorded call of a stub is answered.
	/// </summary>
	public interface IRepeat<T>
	{
		IMethodOptions<T> Times(int count);
	}
}
