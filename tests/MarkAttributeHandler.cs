/*
 * Plugs a custom attribute into the build: Handle returns one MarkBuildStep for each Mark
 * attribute, and the handler reports the post-creation position, which matches the steps'
 * RunPreBuild of false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TestByWire.AttributeHandlers;
using Unity;

namespace TestByWire.Tests
{
	/// <summary>
	/// A handler of the tests' own: one MarkBuildStep for each Mark attribute.
	/// </summary>
	public class MarkAttributeHandler : IAttributeHandler
	{
		public
		Type HandlesAttributeType { get { return typeof(MarkAttribute); } }

		public
		PipelinePosition PipelinePosition { get { return PipelinePosition.PostCreation; } }

		public
		IComparer GetComparer()
		{
			return Comparer.Default;
		}

		public
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container)
		{
			// Nothing is read from the attribute, and ToList creates the steps only once.
			return flattenedAttributes.Select(a => new MarkBuildStep()).ToList();
		}
	}
}
