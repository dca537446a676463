/*
 * Each attribute becomes an unnamed register-type step for its interface and implementation type,
 * at PreCreation only. Duplicates are judged by interface type alone, so when a method attribute
 * and a class attribute name the same interface, only the method's implementation is registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity;

namespace TestByWire.AttributeHandlers.UseAdditionalTestTarget
{
	internal class UseAdditionalTestTargetAttributeHandler : IAttributeHandler
	{
		public Type HandlesAttributeType { get { return typeof(UseAdditionalTestTargetAttribute); } }

		public IComparer GetComparer()
		{
			return new UseAdditionalTestTargetAttributeComparer();
		}

		public PipelinePosition PipelinePosition
		{
			get { return PipelinePosition.PreCreation; }
		}

		public
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container)
		{
			var buildSteps = new List<IAttributeBuildStep>();
			foreach (UseAdditionalTestTargetAttribute useAdditionalTestTargetAttribute in flattenedAttributes)
			{
				buildSteps.Add(new RegisterTypeAttributeBuildStep(useAdditionalTestTargetAttribute.InterfaceType, useAdditionalTestTargetAttribute.ImplementationType, null));
			}
			return buildSteps;
		}
	}
}
