/*
 * A step that sets a non-public instance field of the test target, looked up by name through the
 * base-class chain. With an implementation type, it creates an instance through the parameterless
 * constructor, stores it in the field and registers it in the container under the field's type and
 * the registration name. Without one, it throws when that type and name are already registered,
 * and otherwise fills the field by resolving them. RunPreBuild returns false.
 */
using System;
using System.Reflection;
using Unity;

namespace TestByWire.AttributeHandlers
{
	internal class InjectionAttributeBuildStep : IAttributeBuildStep
	{
		private readonly string _fieldName;
		private readonly string _registrationName;
		private readonly Type _typeToInject;

		public
		InjectionAttributeBuildStep(string fieldName, string registrationName, Type typeToInject)
		{
			if (fieldName == null)
				throw new ArgumentNullException("fieldName");
			_fieldName = fieldName;
			_registrationName = registrationName;
			_typeToInject = typeToInject;
		}

		public
		string FieldName { get { return _fieldName; } }

		public
		string RegistrationName { get { return _registrationName; } }

		public
		void Execute(object targetInstance, IUnityContainer container)
		{
			if (targetInstance == null)
				throw new ArgumentNullException("targetInstance");
			if (container == null)
				throw new ArgumentNullException("container");
			var fieldInfo = GetFieldInfo(targetInstance.GetType(), _fieldName);
			if (fieldInfo == null)
				throw new InvalidOperationException("Field '" + _fieldName + "' could not be found on test target.");

			if (_typeToInject != null)
			{
				var instance = Activator.CreateInstance(_typeToInject);
				fieldInfo.SetValue(targetInstance, instance);
				container.RegisterInstance(fieldInfo.FieldType, RegistrationName, instance);
			}
			else if (container.IsRegistered(fieldInfo.FieldType, RegistrationName))
				throw new InvalidOperationException("The field " + _fieldName + " is injecting an unnamed type which is already in use.");
			else
			{
				var instance = container.Resolve(fieldInfo.FieldType, RegistrationName);
				fieldInfo.SetValue(targetInstance, instance);
			}
		}

		public
		bool RunPreBuild()
		{
			return false;
		}

		/// <summary>
		/// GetField with NonPublic returns only private fields declared on the given type, so
		/// private fields of base classes are found by recursing. The search stops below object,
		/// and public fields are not matched.
		/// </summary>
		private static
		FieldInfo GetFieldInfo(Type targetInstanceType, string fieldName)
		{
			// get the field from the base class as well as the inheriting ones
			var fieldInfo = targetInstanceType.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic);

			if (fieldInfo == null && targetInstanceType.BaseType != typeof(object))
				return GetFieldInfo(targetInstanceType.BaseType, fieldName);
			return fieldInfo;
		}
	}
}
