/*
 * Drives TargetInvoker the way a test writer does, building a Consumer in each test and asserting
 * on recorded answers, the stub-placing attributes, a registered custom handler, repeat counts and
 * a build on another thread.
 */
using System;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TestByWire.AttributeHandlers.UseAdditionalTestTarget;
using TestByWire.AttributeHandlers.UseStub;
using TestByWire.AttributeHandlers.UseStubLateBound;

namespace TestByWire.Tests
{
	/// <summary>
	/// Each job of the library, through a test method as a test writer writes it.
	/// </summary>
	[TestClass]
	public class TargetInvokerTests
	{
		[TestMethod]
		public
		void CallingBuildsTheTargetOnceWithRecordedAnswers()
		{
			var invoker = new TargetInvoker<Consumer>();
			invoker.Recorder.Record<IService>(s => s.Get(1)).Returns(42);

			// The call is recorded for 1 but asked with 7, and the test still expects the recorded
			// answer whatever the argument.
			Assert.AreEqual(42, invoker.Calling.Service.Get(7));
			// A second Calling throws, because each invoker builds its target once.
			Assert.ThrowsExactly<InvalidOperationException>(() => invoker.Calling);
		}

		[TestMethod]
		public
		void RecordedThrowsIsThrownByTheStub()
		{
			var invoker = new TargetInvoker<Consumer>();
			var exception = new ArgumentException("recorded");
			invoker.Recorder.Record<IService>(s => s.Get(1)).Throws(exception);

			// The service is fetched outside the lambda, so only Get(1) can raise the asserted
			// exception.
			var service = invoker.Calling.Service;
			Assert.AreSame(exception, Assert.ThrowsExactly<ArgumentException>(() => service.Get(1)));
		}

		[TestMethod]
		[UseStub(typeof(IService), typeof(FixedService))]
		public
		void UseStubInjectsTheImplementation()
		{
			Assert.IsInstanceOfType(new TargetInvoker<Consumer>().Calling.Service, typeof(FixedService));
		}

		[TestMethod]
		[UseAdditionalTestTarget(typeof(IService), typeof(FixedService))]
		public
		void UseAdditionalTestTargetInjectsTheImplementation()
		{
			Assert.IsInstanceOfType(new TargetInvoker<Consumer>().Calling.Service, typeof(FixedService));
		}

		[TestMethod]
		[UseStubLateBound("_late", null, typeof(FixedService))]
		public
		void UseStubLateBoundFillsTheField()
		{
			Assert.IsInstanceOfType(new TargetInvoker<Consumer>().Calling.Late, typeof(FixedService));
		}

		[TestMethod]
		[Mark]
		public
		void RegisteredHandlerRunsItsStep()
		{
			var invoker = new TargetInvoker<Consumer>();
			// The handler is registered before Calling, so its step is in the plan when the target
			// is built.
			invoker.AttributeStackManager.RegisterAttributeHandler<MarkAttributeHandler>();

			Assert.IsTrue(invoker.Calling.Marked);
		}

		[TestMethod]
		[UseStubLateBound("_late", "named", null)]
		public
		void UseStubLateBoundWithoutTypeFillsTheFieldWithTheNamedStub()
		{
			var invoker = new TargetInvoker<Consumer>();
			invoker.Recorder.Record<IService>(s => s.Get(1), "named").Returns(9);

			var target = invoker.Calling;
			Assert.AreEqual(9, target.Late.Get(1));
			// The named recording reaches only the field's stub; the constructor's unnamed
			// IService is a separate stub and answers int's default 0.
			Assert.AreEqual(0, target.Service.Get(1));
		}

		[TestMethod]
		[UseStubLateBound("_missing", null, null)]
		public
		void UseStubLateBoundOfAMissingFieldThrows()
		{
			var invoker = new TargetInvoker<Consumer>();
			// Consumer has no _missing field, so building fails on the first Calling.
			Assert.ThrowsExactly<InvalidOperationException>(() => invoker.Calling);
		}

		[TestMethod]
		public
		void RepeatLimitsAnswersAndSameCallsAnswerInTurn()
		{
			var repeated = new TargetInvoker<Consumer>();
			repeated.Recorder.Record<IService>(s => s.Get(1)).Returns(5).Repeat(2);
			var service = repeated.Calling.Service;
			Assert.AreEqual(5, service.Get(1));
			Assert.AreEqual(5, service.Get(1));
			// Repeat(2) gives the recorded call two answers, and the third call falls through to
			// int's default.
			Assert.AreEqual(0, service.Get(1));

			var twice = new TargetInvoker<Consumer>();
			twice.Recorder.Record<IService>(s => s.Get(1)).Returns(5);
			twice.Recorder.Record<IService>(s => s.Get(1)).Returns(6);
			service = twice.Calling.Service;
			Assert.AreEqual(5, service.Get(1));
			Assert.AreEqual(6, service.Get(1));
			// The test expects two recordings of the same call to answer once each, in the order
			// they were recorded, and then give the default.
			Assert.AreEqual(0, service.Get(1));
		}

		[TestMethod]
		[UseStub(typeof(IService), typeof(FixedService))]
		public
		void CallingOnAThreadOfItsOwnBuildsWithoutTheMethodAttributes()
		{
			var invoker = new TargetInvoker<Consumer>();
			Consumer target = null;
			// This thread's stack holds no test method, so the method's UseStub is not applied and
			// Service is an ordinary stub.
			var thread = new Thread(delegate() { target = invoker.Calling; });
			thread.Start();
			thread.Join();

			Assert.IsNotNull(target.Service);
			Assert.IsNotInstanceOfType(target.Service, typeof(FixedService));
		}
	}
}
