/*
 * Registers the implementation type for the interface type under the optional instance name, then
 * adds the same interface and name to the DoNotStubList of the PipelineSettings resolved from that
 * container. RunPreBuild returns true.
 */
using System;
using Unity;

namespace TestByWire.AttributeHandlers
{
	internal class RegisterTypeAttributeBuildStep : IAttributeBuildStep
	{
		private readonly Type _interfaceType;
		private readonly Type _implementationType;
		private readonly string _instanceName;

		public
		RegisterTypeAttributeBuildStep(Type interfaceType, Type implementationType, string instanceName)
		{
			if (interfaceType == null)
				throw new ArgumentNullException("interfaceType");
			if (implementationType == null)
				throw new ArgumentNullException("implementationType");
			_interfaceType = interfaceType;
			_implementationType = implementationType;
			_instanceName = instanceName;
		}

		/// <summary>
		/// ResetStubAttributeHandler matches this against ResetStubAttribute.InterfaceType.
		/// </summary>
		public
		Type InterfaceType { get { return _interfaceType; } }

		public
		void Execute(object targetInstance, IUnityContainer container)
		{
			container.RegisterType(InterfaceType, _implementationType, _instanceName);
			var pipelineSettings = container.Resolve<PipelineSettings>();
			pipelineSettings.DoNotStubList.Add(new DoNotStub(InterfaceType, _instanceName));
		}

		public
		bool RunPreBuild()
		{
			return true;
		}
	}
}
