using System.Collections.Generic;
using System.Linq.Expressions;

namespace TestByWire
{
	/// <summary>
	/// Compares two expressions by their text, so 0 means the same call.
	/// </summary>
	internal class LambdaExpressionComparer : IComparer<LambdaExpression>
	{
		public
		int Compare(LambdaExpression x, LambdaExpression y)
		{
			return string.CompareOrdinal(x.ToString(), y.ToString());
		}
	}
}
