using System;

namespace TestByWire.AttributeHandlers.UseStub
{
	/// <summary>
	/// Sets the type to use for the given interface
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public
	class UseStubAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseStubAttribute"/> class.
		/// </summary>
		/// <param name="interfaceType">Type of the interface.</param>
		/// <param name="implementationType">Type of the implementation.</param>
		public
		UseStubAttribute(Type interfaceType, Type implementationType)
			: this(interfaceType, null, implementationType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UseStubAttribute"/> class.
		/// </summary>
		/// <param name="interfaceType">Type of the interface.</param>
		/// <param name="instanceName">Name of the instance.</param>
		/// <param name="implementationType">Type of the implementation.</param>
		public
		UseStubAttribute(Type interfaceType, string instanceName, Type implementationType)
		{
			// The instance name may be null, but both types are required.
			if (interfaceType == null)
				throw new ArgumentNullException("interfaceType");
			if (implementationType == null)
				throw new ArgumentNullException("implementationType");
			InterfaceType = interfaceType;
			ImplementationType = implementationType;
			// Used with InterfaceType to pick out duplicates, so the same interface under
			// different names gives separate registrations.
			InstanceName = instanceName;
		}

		/// <summary>
		/// Gets the type of the interface.
		/// </summary>
		/// <value>The type of the interface.</value>
		public
		Type InterfaceType { get; private set; }

		/// <summary>
		/// Gets the type of the implementation.
		/// </summary>
		/// <value>The type of the implementation.</value>
		public
		Type ImplementationType { get; private set; }

		/// <summary>
		/// Gets the name of the instance.
		/// </summary>
		/// <value>The name of the instance.</value>
		public
		string InstanceName { get; private set; }
	}
}
