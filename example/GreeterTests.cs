using Microsoft.VisualStudio.TestTools.UnitTesting;
using TestByWire;
using TestByWire.AttributeHandlers.UseStub;

namespace Example
{
	/// <summary>
	/// A test writer's tests of Greeter: TargetInvoker builds it with a stub for its INameSource.
	/// </summary>
	[TestClass]
	public class GreeterTests
	{
		/// <summary>
		/// Where the greeter finds a person's name.
		/// </summary>
		public interface INameSource
		{
			string NameOf(int id);
		}

		/// <summary>
		/// The class under test.
		/// </summary>
		public class Greeter
		{
			private readonly INameSource _names;

			public
			Greeter(INameSource names)
			{
				_names = names;
			}

			public
			string Greet(int id)
			{
				return "Hello, " + _names.NameOf(id) + "!";
			}
		}

		/// <summary>
		/// A name source that UseStub puts in place of the stub.
		/// </summary>
		public class Strangers : INameSource
		{
			public
			string NameOf(int id)
			{
				return "stranger";
			}
		}

		[TestMethod]
		public
		void GreetsTheRecordedName()
		{
			var invoker = new TargetInvoker<Greeter>();
			invoker.Recorder.Record<INameSource>(n => n.NameOf(7)).Returns("Ada");

			Assert.AreEqual("Hello, Ada!", invoker.Calling.Greet(7));
		}

		[TestMethod]
		[UseStub(typeof(INameSource), typeof(Strangers))]
		public
		void GreetsWithTheImplementationOfUseStub()
		{
			Assert.AreEqual("Hello, stranger!", new TargetInvoker<Greeter>().Calling.Greet(7));
		}
	}
}
