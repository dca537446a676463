/*
 * Reports every pair as different, so duplicate filtering removes nothing.
 */
using System.Collections;

namespace TestByWire.AttributeHandlers.ResetStub
{
	internal class EmptyComparer : IComparer
	{
		public
		int Compare(object x, object y)
		{
			return -1;
		}
	}
}
