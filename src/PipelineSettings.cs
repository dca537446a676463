using System.Collections.Generic;

namespace TestByWire
{
	/// <summary>
	/// Settings of the build pipeline, registered once in the container.
	/// </summary>
	internal class PipelineSettings
	{
		private readonly List<DoNotStub> _doNotStubList = new List<DoNotStub>();

		/// <summary>
		/// Gets the registrations that are never replaced by a stub.
		/// </summary>
		public
		List<DoNotStub> DoNotStubList { get { return _doNotStubList; } }
	}
}
