using System;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// When an attribute handler's steps run: before or after the test target is created.
	/// </summary>
	[Flags]
	public enum PipelinePosition
	{
		PreCreation = 1,
		PostCreation = 2,
	}
}
