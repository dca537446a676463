/*
 * Two attributes are duplicates only when interface type and instance name both match, two null
 * names counting as equal. Example: (IFoo, null) and (IFoo, "a") are both kept.
 */
using System;
using System.Collections;

namespace TestByWire.AttributeHandlers.UseStub
{
	internal class UseStubAttributeComparer : IComparer
	{
		public
		int Compare(object x, object y)
		{
			if (x == null)
				throw new ArgumentNullException("x");
			if (y == null)
				throw new ArgumentNullException("y");

			var useStubAttribute1 = (UseStubAttribute)x;
			var useStubAttribute2 = (UseStubAttribute)y;

			if (useStubAttribute1.InterfaceType != useStubAttribute2.InterfaceType)
				return -1;
			if (useStubAttribute1.InstanceName != useStubAttribute2.InstanceName)
				return -1;
			return 0;
		}
	}
}
