namespace TestByWire.Tests
{
	/// <summary>
	/// A second implementation of IService, for a method attribute beside a class attribute.
	/// </summary>
	public class OtherService : IService
	{
		public
		int Get(int key)
		{
			return -key;
		}
	}
}
