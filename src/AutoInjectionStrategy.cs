using System;
using System.Linq;
using Rhino.Mocks;
using TestByWire.AttributeHandlers;
using Unity;
using Unity.Builder;
using Unity.Strategies;

namespace TestByWire
{
	/// <summary>
	/// The build strategy of AutoInjectionBehavior.
	/// </summary>
	internal class AutoInjectionStrategy : BuilderStrategy
	{
		private readonly Type _targetType;

		public
		AutoInjectionStrategy(Type targetType)
		{
			_targetType = targetType;
		}

		public override
		void PreBuildUp(ref BuilderContext context)
		{
			if (context.Type == _targetType)
				ExecuteBuildPlan(context.Container, PipelinePosition.PreCreation, null);
			else if (context.Type.IsInterface && !IsOnDoNotStubList(context.Container, context.Type, context.Name))
			{
				// Registered, so that later resolves of the same type and name get this stub.
				var stub = MockRepository.GenerateStub(context.Type);
				context.Container.RegisterInstance(context.Type, context.Name, stub);
				context.Existing = stub;
				context.BuildComplete = true;
			}
		}

		public override
		void PostBuildUp(ref BuilderContext context)
		{
			if (context.Type == _targetType)
				ExecuteBuildPlan(context.Container, PipelinePosition.PostCreation, context.Existing);
		}

		private static
		bool IsOnDoNotStubList(IUnityContainer container, Type type, string name)
		{
			return container.Resolve<PipelineSettings>().DoNotStubList.Any(d => d.Type == type && d.Name == name);
		}

		/// <summary>
		/// No plan is registered when Calling found no test method on the stack.
		/// </summary>
		private static
		void ExecuteBuildPlan(IUnityContainer container, PipelinePosition pipelinePosition, object targetInstance)
		{
			if (container.IsRegistered<IAttributeBuildPlan>(pipelinePosition.ToString()))
				container.Resolve<IAttributeBuildPlan>(pipelinePosition.ToString()).Execute(targetInstance, container);
		}
	}
}
