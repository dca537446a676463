/*
 * Runs only after creation, because RunPreBuild is false, so AttributeBuildPlan passes it the
 * built target, which must be a Consumer.
 */
using TestByWire.AttributeHandlers;
using Unity;

namespace TestByWire.Tests
{
	/// <summary>
	/// Marks the built Consumer.
	/// </summary>
	public class MarkBuildStep : IAttributeBuildStep
	{
		public
		void Execute(object targetInstance, IUnityContainer container)
		{
			((Consumer)targetInstance).Marked = true;
		}

		public
		bool RunPreBuild()
		{
			return false;
		}
	}
}
