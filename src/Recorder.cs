using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Unity;

namespace TestByWire
{
	/// <summary>
	/// Records the calls that the stubs answer, and hands them to the stubs once the test target
	/// is built.
	/// </summary>
	public class Recorder
	{
		private readonly IUnityContainer _container;
		private readonly List<IInvocationUpdater> _invocations = new List<IInvocationUpdater>();

		internal
		Recorder(IUnityContainer container)
		{
			_container = container;
		}

		/// <summary>
		/// Records a call on the stub of T registered under the given name. A call recorded in the
		/// running test method overrides the same call recorded outside it, e.g. in a set-up.
		/// </summary>
		public
		Invocation<T> Record<T>(Expression<Action<T>> call, string name = null) where T : class
		{
			var isInTestMethod = new StackTrace().GetFrames().Any(f => f.GetMethod().GetCustomAttributes(true).Any(c => c.GetType() == typeof(TestMethodAttribute)));
			var invocation = new Invocation<T>(call, name, isInTestMethod ? Priority.High : Priority.Normal, null);
			_invocations.Add(invocation);
			return invocation;
		}

		internal
		void Transfer()
		{
			foreach (var invocation in _invocations)
				foreach (var other in _invocations.Where(i => i != invocation))
					invocation.UpdateRepeatCount(other);
			foreach (var invocation in _invocations)
				invocation.Transfer(_container);
		}
	}
}
