/*
 * Handle records this handler's ResetStub attributes and returns no steps. PostProcess goes
 * through every step list stored so far and removes register-type steps whose interface type
 * equals some attribute's InterfaceType, and injection steps whose field name equals some
 * attribute's FieldName. The comparer treats all attributes as distinct, so every ResetStub
 * attribute from the method and the class takes part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace TestByWire.AttributeHandlers.ResetStub
{
	internal class ResetStubAttributeHandler : IAttributeHandlerEx
	{
		private static readonly IEnumerable<IAttributeBuildStep> EmptyList = new List<IAttributeBuildStep>();
		private IEnumerable<object> _resetStubAttributes;
		private List<IAttributeBuildStep> _buildSteps;

		private static readonly IComparer NoComparer = new EmptyComparer();

		public
		Type HandlesAttributeType { get { return typeof(ResetStubAttribute); } }

		public
		PipelinePosition PipelinePosition
		{
			get { return PipelinePosition.PreCreation | PipelinePosition.PostCreation; }
		}

		public
		IComparer GetComparer()
		{
			return NoComparer;
		}

		public
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container)
		{
			_resetStubAttributes = flattenedAttributes;
			_buildSteps = new List<IAttributeBuildStep>();
			return EmptyList;
		}

		public
		void PostProcess(Dictionary<Type, IEnumerable<IAttributeBuildStep>> flattenedAttributes)
		{
			// Index access on Keys means no enumerator over the dictionary is open when an entry
			// is replaced at the end of each pass.
			for (int i = 0; i < flattenedAttributes.Keys.Count; i++)
			{
				var key = flattenedAttributes.Keys.ElementAt(i);
				var buildSteps = new List<IAttributeBuildStep>(flattenedAttributes[key]);
				// Walking backwards lets RemoveAt run without shifting the entries still to be
				// visited.
				for (int j = buildSteps.Count - 1; j >= 0; j--)
				{
					var asRegisterTypeBuildStep = buildSteps[j] as RegisterTypeAttributeBuildStep;
					if (asRegisterTypeBuildStep != null)
					{
						// An attribute built from a field name has a null InterfaceType, and a
						// register-type step never does, so such an attribute never matches here.
						if (_resetStubAttributes.Any(c => ((ResetStubAttribute)c).InterfaceType == asRegisterTypeBuildStep.InterfaceType))
							buildSteps.RemoveAt(j);
					}
					else
					{
						var asInjection = buildSteps[j] as InjectionAttributeBuildStep;
						if (asInjection != null && _buildSteps.Contains(asInjection) == false)
						{
							// Likewise, an attribute built from an interface type has a null
							// FieldName and matches no injection step.
							if (_resetStubAttributes.Any(c => ((ResetStubAttribute)c).FieldName == asInjection.FieldName))
								buildSteps.RemoveAt(j);
						}
					}
				}
				flattenedAttributes[key] = buildSteps;
			}
		}
	}
}
