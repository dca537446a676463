using Unity;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// One step that an attribute handler adds to the build of the test target.
	/// </summary>
	public interface IAttributeBuildStep
	{
		/// <summary>
		/// Executes the step; the target instance is null before the target is created.
		/// </summary>
		void Execute(object targetInstance, IUnityContainer container);

		/// <summary>
		/// True when the step runs before the target is created, false when after.
		/// </summary>
		bool RunPreBuild();
	}
}
