namespace TestByWire.Tests
{
	/// <summary>
	/// The test target: takes an IService in its constructor and has a field for late binding.
	/// </summary>
	public class Consumer
	{
		private readonly IService _service;
		private IService _late = null;

		public
		Consumer(IService service)
		{
			_service = service;
		}

		public
		IService Service { get { return _service; } }

		public
		IService Late { get { return _late; } }

		public
		bool Marked { get; set; }
	}
}
