/*
 * Each attribute becomes a register-type step with its interface type, implementation type and
 * instance name, at PreCreation only. When executed, each step also puts that interface and name
 * on the do-not-stub list, and a ResetStub attribute for the same interface type removes the step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity;

namespace TestByWire.AttributeHandlers.UseStub
{
	internal class UseStubAttributeHandler : IAttributeHandler
	{
		public
		Type HandlesAttributeType { get { return typeof(UseStubAttribute); } }

		public
		IComparer GetComparer()
		{
			return new UseStubAttributeComparer();
		}

		public
		PipelinePosition PipelinePosition
		{
			get { return PipelinePosition.PreCreation; }
		}

		public
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container)
		{
			var buildSteps = new List<IAttributeBuildStep>();
			foreach (UseStubAttribute useStubAttribute in flattenedAttributes)
				buildSteps.Add(new RegisterTypeAttributeBuildStep(useStubAttribute.InterfaceType, useStubAttribute.ImplementationType, useStubAttribute.InstanceName));
			return buildSteps;
		}
	}
}
