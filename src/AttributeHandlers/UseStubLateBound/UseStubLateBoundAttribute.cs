using System;
using Unity;

namespace TestByWire.AttributeHandlers.UseStubLateBound
{
	/// <summary>
	/// Defines which type to use for the specified field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public
	class UseStubLateBoundAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseStubLateBoundAttribute"/> class.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="registrationName">Name of the type registration.</param>
		/// <param name="implementationType">Type of the implementation.</param>
		public
		UseStubLateBoundAttribute(string fieldName, string registrationName, Type implementationType)
		{
			// A registration name may be null. A null implementation type makes the injection
			// resolve the field from the container instead of creating a new instance.
			if (fieldName == null)
				throw new ArgumentNullException("fieldName");
			FieldName = fieldName;
			RegistrationName = registrationName;
			// Optional: null means resolve from the container, otherwise an instance of this type
			// is created with its parameterless constructor.
			ImplementationType = implementationType;
		}

		/// <summary>
		/// Gets the name of the field.
		/// </summary>
		/// <value>The name of the field.</value>
		public
		string FieldName { get; private set; }

		/// <summary>
		/// Gets the name of the instance.
		/// </summary>
		/// <value>The name of the instance.</value>
		public
		string RegistrationName { get; private set; }

		/// <summary>
		/// Gets the concreteType.
		/// </summary>
		/// <value>The concrete type.</value>
		public
		Type ImplementationType { get; private set; }
	}
}
