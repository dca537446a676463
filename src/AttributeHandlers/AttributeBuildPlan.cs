using System.Collections.Generic;
using System.Linq;
using Unity;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// Runs, in order, the pre-build steps when no target instance is given, and the others when
	/// one is.
	/// </summary>
	internal class AttributeBuildPlan : IAttributeBuildPlan
	{
		private readonly List<IAttributeBuildStep> _buildSteps = new List<IAttributeBuildStep>();

		public
		void Add(IEnumerable<IAttributeBuildStep> buildSteps)
		{
			_buildSteps.AddRange(buildSteps);
		}

		public
		void Execute(object targetInstance, IUnityContainer container)
		{
			var preBuild = targetInstance == null;
			foreach (var buildStep in _buildSteps.Where(s => s.RunPreBuild() == preBuild))
				buildStep.Execute(targetInstance, container);
		}
	}
}
