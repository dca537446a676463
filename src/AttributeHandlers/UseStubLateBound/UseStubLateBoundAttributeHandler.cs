/*
 * Each attribute becomes an injection step for its field name, registration name and
 * implementation type, at PostCreation only. A null implementation type makes the step resolve the
 * field's value from the container rather than create one. The comparer is one shared static
 * instance and holds no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity;

namespace TestByWire.AttributeHandlers.UseStubLateBound
{
	internal class UseStubLateBoundAttributeHandler : IAttributeHandler
	{
		private static readonly UseStubLateBoundAttributeComparer Comparer = new UseStubLateBoundAttributeComparer();

		public
		Type HandlesAttributeType { get { return typeof(UseStubLateBoundAttribute); } }

		public
		IComparer GetComparer()
		{
			return Comparer;
		}

		public
		PipelinePosition PipelinePosition
		{
			get { return PipelinePosition.PostCreation; }
		}

		public
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container)
		{
			var buildSteps = new List<IAttributeBuildStep>();
			foreach (UseStubLateBoundAttribute useStubLateBoundAttribute in flattenedAttributes)
				buildSteps.Add(new InjectionAttributeBuildStep(useStubLateBoundAttribute.FieldName, useStubLateBoundAttribute.RegistrationName, useStubLateBoundAttribute.ImplementationType));
			return buildSteps;
		}
	}
}
