using System;
using Unity;

namespace TestByWire.AttributeHandlers.UseAdditionalTestTarget
{
	/// <summary>
	/// Creates an additional instance of the test target without instantiating default Assembly scope stubs
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public
	class UseAdditionalTestTargetAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseAdditionalTestTargetAttribute"/> class.
		/// </summary>
		/// <param name="interfaceType">Type of the interface to the object to be created</param>
		/// <param name="implementationType">Type of the object to be created</param>
		public
		UseAdditionalTestTargetAttribute(Type interfaceType, Type implementationType)
		{
			// Both types are required, because the registration step also rejects null for either
			// one.
			if (interfaceType == null)
				throw new ArgumentNullException("interfaceType");
			if (implementationType == null)
				throw new ArgumentNullException("implementationType");
			InterfaceType = interfaceType;
			// Different implementations for the same interface count as duplicates, so a method
			// attribute replaces a class attribute of the same interface.
			ImplementationType = implementationType;
		}

		/// <summary>
		/// Gets the type of the interface to the object to be created
		/// </summary>
		/// <value>The type of the interface.</value>
		public
		Type InterfaceType { get; private set; }

		/// <summary>
		/// Gets the type of the object to be created
		/// </summary>
		/// <value>The type of the implementation.</value>
		public
		Type ImplementationType { get; private set; }
	}
}
