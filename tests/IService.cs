namespace TestByWire.Tests
{
	/// <summary>
	/// The dependency of the test target.
	/// </summary>
	public interface IService
	{
		int Get(int key);
	}
}
