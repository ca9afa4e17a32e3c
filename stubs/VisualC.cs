// Stand-in for the Microsoft.VisualC attributes that the C++/CLI compiler puts on native types.
// .NET 10 does not ship them; they carry no behaviour.
using System;

namespace Microsoft.VisualC
{
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class DebugInfoInPDBAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class MiscellaneousBitsAttribute : Attribute
	{
		public MiscellaneousBitsAttribute(int miscellaneousBits)
		{
		}
	}
}
