// Stand-in for Rhino Mocks, which no served registry holds: only the members this project calls,
// built on Castle.Core's DynamicProxy.
using System;
using System.Runtime.CompilerServices;
using Castle.DynamicProxy;

namespace Rhino.Mocks
{
	/// <summary>
	/// Creates stubs: interface proxies that answer the calls recorded on them with Stub.
	/// </summary>
	public class MockRepository
	{
		private static readonly ProxyGenerator Generator = new ProxyGenerator();

		/// <summary>
		/// The interceptor of each stub, so that Stub can find the calls recorded on it.
		/// </summary>
		internal static readonly ConditionalWeakTable<object, StubInterceptor> Interceptors = new ConditionalWeakTable<object, StubInterceptor>();

		public static
		object GenerateStub(Type type)
		{
			var interceptor = new StubInterceptor();
			var stub = Generator.CreateInterfaceProxyWithoutTarget(type, interceptor);
			Interceptors.Add(stub, interceptor);
			return stub;
		}
	}
}
