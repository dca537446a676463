using System;

namespace TestByWire.Tests
{
	/// <summary>
	/// An attribute of the tests' own, handled by MarkAttributeHandler.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MarkAttribute : Attribute
	{
	}
}
