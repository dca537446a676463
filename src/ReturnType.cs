/*
 * Keeps a per-thread table of default return values keyed by type. The constructor and Reset
 * replace the table, and IsDefault adds one entry, rejecting null for reference types and a second
 * value for a type already present.
 */
using System;
using System.Collections.Generic;

namespace TestByWire
{
	internal class ReturnType
	{
		[ThreadStatic]
		protected internal static Dictionary<Type, object> DefaultValues;
		public
		ReturnType()
		{
			Reset();
		}

		public
		void Reset()
		{
			DefaultValues = new Dictionary<Type, object>();
		}

		public
		void IsDefault<T>(T defaultValue)
		{
			if (typeof(T).IsValueType == false && defaultValue == null)
				throw new ArgumentNullException("defaultValue");
			if (DefaultValues.ContainsKey(typeof(T)))
				throw new InvalidOperationException("Type " + typeof(T).Name + " already has default return value defined");
			DefaultValues.Add(typeof(T), defaultValue);
		}
	}
}
