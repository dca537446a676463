namespace TestByWire
{
	/// <summary>
	/// Where an invocation was recorded: one recorded in the test method overrides the same call
	/// recorded elsewhere.
	/// </summary>
	internal enum Priority
	{
		Normal = 0,
		High = 1,
	}
}
