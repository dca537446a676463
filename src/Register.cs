namespace TestByWire
{
	/// <summary>
	/// Defines registering by type or by name
	/// </summary>
	public enum Register
	{
		/// <summary>
		/// Registering by type
		/// </summary>
		OnType = 0,
		/// <summary>
		/// Registering by name
		/// </summary>
		OnName = 1,
	}
}
