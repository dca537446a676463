using System;
using System.Collections;

namespace TestByWire.AttributeHandlers.UseStubLateBound
{
	/// <summary>
	/// Compares by field name only. Registration name and implementation type are ignored when
	/// picking duplicates.
	/// </summary>
	internal class UseStubLateBoundAttributeComparer : IComparer
	{
		public
		int Compare(object x, object y)
		{
			if (x == null)
				throw new ArgumentNullException("x");
			if (y == null)
				throw new ArgumentNullException("y");

			var useStubAttribute1 = (UseStubLateBoundAttribute)x;
			var useStubAttribute2 = (UseStubLateBoundAttribute)y;

			// Ordinal string comparison is not forced here, so the result follows the current
			// culture.
			return useStubAttribute1.FieldName.CompareTo(useStubAttribute2.FieldName);
		}
	}
}
