/*
 * Checks how a test method's attributes combine with its class's UseStub and UseStubLateBound:
 * each test builds a Consumer and asserts which IService its constructor or its _late field
 * received.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TestByWire.AttributeHandlers.ResetStub;
using TestByWire.AttributeHandlers.UseStub;
using TestByWire.AttributeHandlers.UseStubLateBound;

namespace TestByWire.Tests
{
	/// <summary>
	/// Method attributes beside the attributes of their class.
	/// </summary>
	[TestClass]
	[UseStub(typeof(IService), typeof(FixedService))]
	[UseStubLateBound("_late", null, typeof(FixedService))]
	public class ClassAttributeTests
	{
		/// <summary>
		/// Class and method both name IService, and the method's OtherService is expected to win
		/// over the class's FixedService.
		/// </summary>
		[TestMethod]
		[UseStub(typeof(IService), typeof(OtherService))]
		public
		void MethodAttributeBeatsClassAttribute()
		{
			Assert.IsInstanceOfType(new TargetInvoker<Consumer>().Calling.Service, typeof(OtherService));
		}

		[TestMethod]
		[ResetStub(typeof(IService))]
		public
		void ResetStubOfAnInterfaceGivesAStubAgain()
		{
			// FixedService would answer 1; a stub answers the default.
			Assert.AreEqual(0, new TargetInvoker<Consumer>().Calling.Service.Get(1));
		}

		[TestMethod]
		[ResetStub("_late")]
		public
		void ResetStubOfAFieldCancelsTheClassLateBinding()
		{
			// Only the field's late binding is reset, so _late keeps its null initializer while
			// the class UseStub still supplies FixedService.
			var target = new TargetInvoker<Consumer>().Calling;

			Assert.IsNull(target.Late);
			Assert.IsInstanceOfType(target.Service, typeof(FixedService));
		}
	}
}
