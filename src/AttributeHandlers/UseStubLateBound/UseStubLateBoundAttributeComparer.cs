/*
 * Attributes are ordered by field name through string CompareTo, so two for the same field compare
 * as 0 and the second is dropped, whatever their registration names or implementation types.
 */
using System;
using System.Collections;

namespace TestByWire.AttributeHandlers.UseStubLateBound
{
	internal class UseStubLateBoundAttributeComparer : IComparer
	{
		public
		int Compare(object x, object y)
		{
			if (x == null)
				throw new ArgumentNullException("x");
			if (y == null)
				throw new ArgumentNullException("y");

			var useStubLateBoundAttribute1 = (UseStubLateBoundAttribute)x;
			var useStubLateBoundAttribute2 = (UseStubLateBoundAttribute)y;

			return useStubLateBoundAttribute1.FieldName.CompareTo(useStubLateBoundAttribute2.FieldName);
		}
	}
}
