using System.Reflection;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// Manages the registration of attribute handlers
	/// </summary>
	public
	interface IAttributeStackManager
	{
		/// <summary>
		/// Registers the attribute handler.
		/// </summary>
		void RegisterAttributeHandler<T>() where T : IAttributeHandler;

		/// <summary>
		/// Builds up the attribute stack.
		/// </summary>
		/// <param name="testMethodInfo">The test method info.</param>
		IAttributeBuildPlan BuildUp(MethodInfo testMethodInfo, PipelinePosition pipelinePosition);
	}
}
