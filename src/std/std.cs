using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
	/// <summary>
	/// A native 28-byte block, the size of each string holder inside a history item. Assignment and
	/// reset are carried out by native helpers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=28), DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass, UnsafeValueType]
	internal struct CopyableBlock
	{
		[SpecialName]
		public static unsafe void AssignFromBlock(CopyableBlock* b, CopyableBlock* h)
		{
			Module1.dbt(b, h);
		}

		[SpecialName]
		public static unsafe void ResetBlock(CopyableBlock* b)
		{
			Module1.dbu(b);
		}
	}

	/// <summary>
	/// A native handle whose assignment operator is routed to a native helper.
	/// </summary>
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct MoveableHandle
	{
		[SpecialName]
		public static unsafe void AssignFromHandle(MoveableHandle* b, MoveableHandle* h)
		{
			Module1.AssignBaseRef(b, h);
		}
	}

	/// <summary>
	/// A native allocator base whose assignment operator is routed to a native helper.
	/// </summary>
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct AllocatorBase
	{
		[SpecialName]
		public static unsafe void AssignFromAllocator(AllocatorBase* b, AllocatorBase* h)
		{
			Module1.dci(b, h);
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ComparatorBase
	{
		[SpecialName]
		public static unsafe void AssignFromComparator(ComparatorBase* b, ComparatorBase* h)
		{
			Module1.AssignFh(b, h);
		}
	}

	/// <summary>
	/// The allocator stored at offset 8 of the history list and passed on to the element copy
	/// helpers.
	/// </summary>
	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct AllocatorWrapper
	{
		[SpecialName]
		public static unsafe void AssignFromWrapper(AllocatorWrapper* b, AllocatorWrapper* h)
		{
			Module1.cew(b, h);
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct PairHolder
	{
		[SpecialName]
		public static unsafe void AssignFromPair(PairHolder* b, PairHolder* h)
		{
			Module1.AssignRebindAllocatorTarget(b, h);
		}
	}

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct ValueHolder
	{
		[SpecialName]
		public static unsafe void AssignFromValue(ValueHolder* b, ValueHolder* h)
		{
			Module1.AssignVectorAllocator(b, h);
		}
	}
}
