/*
 * Two attributes compare as duplicates when their interface types are the same, whatever their
 * implementation types.
 */
using System.Collections;

namespace TestByWire.AttributeHandlers.UseAdditionalTestTarget
{
	internal class UseAdditionalTestTargetAttributeComparer : IComparer
	{
		public
		int Compare(object x, object y)
		{
			var attribute1 = (UseAdditionalTestTargetAttribute)x;
			var attribute2 = (UseAdditionalTestTargetAttribute)y;
			return attribute1.InterfaceType == attribute2.InterfaceType ? 0 : -1;
		}
	}
}
