using System;
using System.Collections;
using System.Collections.Generic;
using Unity;

namespace TestByWire.AttributeHandlers
{
	/// <summary>
	/// All attribute handler need to implement this interface.
	/// </summary>
	public
	interface IAttributeHandler
	{
		/// <summary>
		/// Gets the type of the handles attribute.
		/// </summary>
		/// <value>
		/// The type of the handles attribute.
		/// </value>
		Type HandlesAttributeType { get; }

		/// <summary>
		/// Gets the pipeline position.
		/// </summary>
		/// <value>
		/// The pipeline position.
		/// </value>
		PipelinePosition PipelinePosition { get; }

		/// <summary>
		/// Gets the comparer.
		/// </summary>
		IComparer GetComparer();

		/// <summary>
		/// Handles the specified flattened attributes.
		/// </summary>
		/// <param name="flattenedAttributes">The flattened attributes.</param>
		/// <param name="currentPosition">The current position.</param>
		/// <param name="container">The container.</param>
		IEnumerable<IAttributeBuildStep> Handle(IEnumerable<object> flattenedAttributes, PipelinePosition currentPosition, IUnityContainer container);
	}

	/// <summary>
	/// Handlers that also need to adjust the steps produced by other handlers once their own steps
	/// are built.
	/// </summary>
	internal
	interface IAttributeHandlerEx : IAttributeHandler
	{
		/// <summary>
		/// Will be post processed after the build up is completed.
		/// </summary>
		/// <param name="flattenedAttributes">The flattened attributes.</param>
		void PostProcess(Dictionary<Type, IEnumerable<IAttributeBuildStep>> flattenedAttributes);
	}
}
