/*
 * An attribute that takes an Action and keeps no state.
 */
using System;

namespace TestByWire
{
	internal class ScenarioAttribute : Attribute
	{
		public
		ScenarioAttribute(Action setUp)
		{
		}
	}
}
