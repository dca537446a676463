/*
 * Builds one object of type T for a unit test and hands it out through Calling. The constructor
 * prepares a Unity container with pipeline settings, four attribute handlers and a recorder, all
 * sharing that container. On the first read of Calling, the invoker searches the call stack for
 * the MSTest test method. It turns that method's attributes into pre-creation and post-creation
 * build plans, registers them, adds the auto-injection extension and resolves T.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using TestByWire.AttributeHandlers;
using TestByWire.AttributeHandlers.ResetStub;
using TestByWire.AttributeHandlers.UseAdditionalTestTarget;
using TestByWire.AttributeHandlers.UseStub;
using TestByWire.AttributeHandlers.UseStubLateBound;

using Unity;

namespace TestByWire
{
	/// <summary>
	/// Holds the container, the attribute handlers and the recorder that a test target is built
	/// with.
	/// </summary>
	public abstract class TargetInvoker
	{
		protected
		TargetInvoker(Type targetType)
		{
			Container = new UnityContainer();
			var pipelineSettings = new PipelineSettings();
			// The target type goes on the do-not-stub list before the settings are registered, so
			// every later resolve sees it.
			pipelineSettings.DoNotStubList.Add(new DoNotStub(targetType, null));
			Container.RegisterInstance(pipelineSettings);
			AttributeStackManager = new AttributeStackManager(Container);
			AttributeStackManager.RegisterAttributeHandler<UseStubAttributeHandler>();
			AttributeStackManager.RegisterAttributeHandler<UseAdditionalTestTargetAttributeHandler>();
			AttributeStackManager.RegisterAttributeHandler<UseStubLateBoundAttributeHandler>();
			// ResetStub goes last: its PostProcess only sees the steps of the handlers before it.
			AttributeStackManager.RegisterAttributeHandler<ResetStubAttributeHandler>();
			// The recorder is built over the same container that the handlers and the build plans
			// use.
			Recorder = new Recorder(Container);
		}

		protected
		IUnityContainer Container { get; private set; }

		/// <summary>
		/// Gets the attribute stack manager, where a handler of the caller's own can be registered
		/// before Calling is read.
		/// </summary>
		public
		IAttributeStackManager AttributeStackManager { get; private set; }

		/// <summary>
		/// Gets the recorder of the calls that the stubs answer.
		/// </summary>
		public
		Recorder Recorder { get; private set; }
	}

    public class TargetInvoker<T> : TargetInvoker where T : class
    {
        private T _target;
        private bool _isSet = false;
        private bool _isCalled = false;

        public TargetInvoker()
            : base(typeof(T))
        {
        }

        public T Calling
        {
            get
            {
                // After the first read sets _isCalled, every later read throws, so the build below
                // runs at most once per instance.
                if (_isCalled) throw new InvalidOperationException(String.Format("Test target {0}, can only be invoked once per test", typeof(T)));

                if (!_isSet)
                {
                    var trace = new StackTrace();
                    // Frames are walked from innermost outward, and the first method carrying
                    // TestMethodAttribute is taken. If none is found, no build plans are
                    // registered, but T is still resolved.
                    foreach (var frame in trace.GetFrames())
                    {
                        if (frame.GetMethod().GetCustomAttributes(true).Any(c => c.GetType() == typeof(Microsoft.VisualStudio.TestTools.UnitTesting.TestMethodAttribute)))
                        {
                            var method = frame.GetMethod();
                            Type[] types = GetTypesFromParameters(method.GetParameters());
                            // Looking the method up by name and parameter types selects the exact
                            // overload the frame belongs to.
                            MethodInfo mi = method.DeclaringType.GetMethod(method.Name, types);
                            var buildPlan = AttributeStackManager.BuildUp(mi, PipelinePosition.PreCreation);
                            // Each plan is registered under its position's name, so the two plans
                            // are stored apart.
                            Container.RegisterInstance<IAttributeBuildPlan>(PipelinePosition.PreCreation.ToString(), buildPlan);
                            
                            buildPlan = AttributeStackManager.BuildUp(mi, PipelinePosition.PostCreation);
                            Container.RegisterInstance<IAttributeBuildPlan>(PipelinePosition.PostCreation.ToString(), buildPlan);

                            break;
                        }
                    }
                    // The extension is added only after the plans are in the container, and then T
                    // is resolved through it.
                    Container.AddNewExtension<AutoInjectionBehavior<T>>();
                    _target = Container.Resolve<T>();
                    Recorder.Transfer();
                    _isSet = true;
                }

                _isCalled = true;
                return _target;
            }
        }

        private Type[] GetTypesFromParameters(ParameterInfo[] parameters)
        {
            // For parameters (int, string) this gives [Int32, String], and no parameters give an
            // empty array, which matches a parameterless overload.
            List<Type> types = new List<Type>();
            foreach (var param in parameters)
            {
                types.Add(param.ParameterType);
            }
            return types.ToArray();
        }
    }
}
