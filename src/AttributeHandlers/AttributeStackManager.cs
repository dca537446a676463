/*
 * Builds a plan of build steps for one test method at one pipeline position from the attributes on
 * that method and its declaring class. For each registered handler type, in registration order, it
 * creates a new handler and skips it unless its PipelinePosition flags include the requested
 * position. It then collects attributes of exactly the handler's attribute type, removes
 * duplicates with the handler's comparer, and stores the handler's steps under that attribute
 * type. A handler that also implements IAttributeHandlerEx rewrites the steps stored so far, which
 * are only those from handlers registered before it plus its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;

namespace TestByWire.AttributeHandlers
{
	internal class AttributeStackManager : IAttributeStackManager
	{
		private readonly IUnityContainer _container;
		/// <summary>
		/// Registering the same type twice runs it twice, and the second run's steps replace the
		/// first under the shared key.
		/// </summary>
		private readonly List<Type> _attributeHandlerTypes = new List<Type>();

		public AttributeStackManager(IUnityContainer container)
		{
			if (container == null)
				throw new ArgumentNullException("container");
			_container = container;
		}

		public
		void RegisterAttributeHandler<T>() where T : IAttributeHandler
		{
			_attributeHandlerTypes.Add(typeof(T));
		}

		public
		IAttributeBuildPlan BuildUp(MethodInfo testMethodInfo, PipelinePosition pipelinePosition)
		{
			if (testMethodInfo == null)
				throw new ArgumentNullException("testMethodInfo");
			var attributeBuildPlan = new AttributeBuildPlan();
			var flattenedAttributes = new Dictionary<Type, IEnumerable<IAttributeBuildStep>>();
			foreach (var attributeType in _attributeHandlerTypes)
			{
				// A new instance per call, so state a handler keeps between Handle and PostProcess
				// never carries over to another BuildUp; each type needs a public parameterless
				// constructor.
				var attributeHandler = (IAttributeHandler)Activator.CreateInstance(attributeType);
				if (attributeHandler.PipelinePosition.HasFlag(pipelinePosition))
				{
					var methodAttributes = ExamineCustomAttributes(attributeHandler, testMethodInfo.GetCustomAttributes(true));
					var classAttributes = ExamineCustomAttributes(attributeHandler, testMethodInfo.DeclaringType.GetCustomAttributes(true));
					var comparer = attributeHandler.GetComparer();

					var filteredAttributes = new List<object>();
					// Method attributes are added first, so a class attribute that compares equal
					// to one of them is dropped. Filter is lazy and AddRange pulls it item by
					// item, so each candidate is also checked against earlier ones from the same
					// source. Example with UseStub: method (IFoo, FooA) and class (IFoo, FooB)
					// keep only FooA.
					filteredAttributes.AddRange(Filter(filteredAttributes, methodAttributes, comparer));
					filteredAttributes.AddRange(Filter(filteredAttributes, classAttributes, comparer));

					var buildSteps = attributeHandler.Handle(filteredAttributes, pipelinePosition, _container);
					flattenedAttributes[attributeHandler.HandlesAttributeType] = buildSteps;

					var asIAttributeHandlerEx = attributeHandler as IAttributeHandlerEx;
					if (asIAttributeHandlerEx != null)
						asIAttributeHandlerEx.PostProcess(flattenedAttributes);
				}
			}

			foreach (var key in flattenedAttributes.Keys)
				attributeBuildPlan.Add(flattenedAttributes[key]);
			return attributeBuildPlan;
		}

		private static
		IEnumerable<object> ExamineCustomAttributes(IAttributeHandler attributeHandler, IEnumerable<object> customAttributes)
		{
			var filteredAttributes = customAttributes.Where(c => c.GetType() == attributeHandler.HandlesAttributeType);
			foreach (var filteredAttribute in filteredAttributes)
			{
				yield return filteredAttribute;
			}
		}

		private static
		IEnumerable<object> Filter(IEnumerable<object> allAttributes, IEnumerable<object> candidateAttributes, IComparer comparer)
		{
			var remainingAttributes = candidateAttributes.Where(t => allAttributes.Any(a => (comparer.Compare(t, a) == 0)) == false);
			return remainingAttributes;
		}
	}
}
