using Unity.Builder;
using Unity.Extension;

namespace TestByWire
{
	/// <summary>
	/// Replaces every interface nobody registered by a stub, and runs the attribute build plans
	/// around the building of the test target T.
	/// </summary>
	public class AutoInjectionBehavior<T> : UnityContainerExtension
	{
		protected override
		void Initialize()
		{
			Context.Strategies.Add(new AutoInjectionStrategy(typeof(T)), UnityBuildStage.PreCreation);
		}
	}
}
