namespace TestByWire.Tests
{
	/// <summary>
	/// An implementation of IService that attributes put in place of a stub.
	/// </summary>
	public class FixedService : IService
	{
		public
		int Get(int key)
		{
			return key;
		}
	}
}
