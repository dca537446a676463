using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace TestByWire.Tests
{
	/// <summary>
	/// Calls recorded in a set-up beside the same calls recorded in the test method.
	/// </summary>
	[TestClass]
	public class SetUpTests
	{
		private TargetInvoker<Consumer> _invoker;

		[TestInitialize]
		public
		void SetUp()
		{
			_invoker = new TargetInvoker<Consumer>();
			_invoker.Recorder.Record<IService>(s => s.Get(1)).Returns(1);
		}

		[TestMethod]
		public
		void CallRecordedInTheTestMethodOverridesTheSetUp()
		{
			_invoker.Recorder.Record<IService>(s => s.Get(1)).Returns(2);

			Assert.AreEqual(2, _invoker.Calling.Service.Get(1));
		}
	}
}
