using System;

namespace TestByWire
{
	/// <summary>
	/// A type and registration name that is never replaced by a stub.
	/// </summary>
	internal class DoNotStub
	{
		public
		DoNotStub(Type type, string name)
		{
			Type = type;
			Name = name;
		}

		public
		Type Type { get; private set; }

		public
		string Name { get; private set; }
	}
}
