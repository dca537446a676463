using System;

namespace TestByWire.AttributeHandlers.ResetStub
{
	/// <summary>
	/// Resets an already stubbed specified type or field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public
	class ResetStubAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ResetStubAttribute"/> class.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		public
		ResetStubAttribute(string fieldName)
		{
			// FieldName is not checked for null here. Only one of FieldName or InterfaceType is
			// set, depending on the constructor used.
			FieldName = fieldName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResetStubAttribute" /> class to reset stub on the given interface type.
		/// </summary>
		/// <param name="interfaceType">Type of the interface.</param>
		public
		ResetStubAttribute(Type interfaceType)
		{
			if (interfaceType == null)
				throw new ArgumentNullException("interfaceType");
			// Removes UseStub and UseAdditionalTestTarget registrations that share this interface
			// type.
			InterfaceType = interfaceType;
		}

		/// <summary>
		/// Gets the name of the field.
		/// </summary>
		public
		string FieldName { get; private set; }

		/// <summary>
		/// Gets the type of the interface.
		/// </summary>
		/// <value>
		/// The type of the interface.
		/// </value>
		public
		Type InterfaceType { get; private set; }
	}
}
