using Unity;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// The steps that the attributes of a test method add to the build of its test target.
	/// </summary>
	public interface IAttributeBuildPlan
	{
		/// <summary>
		/// Executes the plan; the target instance is null before the target is created.
		/// </summary>
		void Execute(object targetInstance, IUnityContainer container);
	}
}
