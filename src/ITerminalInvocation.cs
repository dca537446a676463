namespace TestByWire
{
	/// <summary>
	/// What can still be said of an invocation once its return value is given.
	/// </summary>
	public interface ITerminalInvocation
	{
		void Repeat(int repeatCount);
	}
}
