/*
 * Declares empty value types whose StructLayout Size gives each the byte size of a native object,
 * so pointers to them can be offset and cast the way Module1 does. Most carry no members at all. A
 * few assign-style types hold one static SpecialName method that passes two pointers on to a
 * Module1 helper. The one-byte tag types hold no data and appear as parameter types in Module1
 * overloads, such as UnwrapIterator and MoveBackwardRange. Nested types describe node and iterator
 * layouts.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
	/// <summary>
	/// The struct contributes only its 28-byte size; both block operations are carried out by
	/// Module1 helpers.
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
	/// These assign-style types declare no Size and no fields, so each has the one-byte size of an
	/// empty struct. Their static method is their only member and hands both pointers straight to a
	/// Module1 helper.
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

	[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
	internal struct AllocatorWrapper
	{
		[SpecialName]
		public static unsafe void AssignFromWrapper(AllocatorWrapper* b, AllocatorWrapper* h)
		{
			Module1.AssignAllocator(b, h);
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

	/// <summary>
	/// ElementHolder is 28 bytes, matching the 28-byte step between the six holders that
	/// CopyHistoryItem copies at offsets 0 through 140 of a history item.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass] internal struct ElementHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] internal struct logic_error { }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] internal struct runtime_error { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct _Fac_node { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct locale
	{
		[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct facet { }
	}

	/// <summary>
	/// Each size-4 type here holds one 32-bit word; _Container_base_aux is what InitIteratorChecked
	/// binds an iterator to, and Module1 casts a HistoryList to it directly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct _Container_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct _Iterator_base_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct _Aux_cont { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct IteratorBaseWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct IteratorAuxWrapper { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct IteratorBaseRoot { }

	/// <summary>
	/// The tag types are one byte and empty. Module1 passes them by value only to pick an overload,
	/// as with the _Unchanged_checked_iterator_base_type_tag form of UnwrapIterator.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct input_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct forward_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct bidirectional_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct random_access_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct _Scalar_ptr_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct _Range_checked_iterator_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct _Unchanged_checked_iterator_base_type_tag { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] internal struct _Undefined_move_tag { }

	/// <summary>
	/// HistoryList spans 24 bytes. Module1 reads its allocator at offset 8, the pointer begin
	/// iterators use at 12, the pointer that bounds iterators at 16 and a further pointer at 20,
	/// its last four bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] internal struct HistoryList { }
	/// <summary>
	/// VectorIterator2 and IteratorBase are both 8 bytes, so Module1 casts one to the other. The
	/// element pointer sits at offset 4, after the 4-byte base that BindIteratorToContainer works
	/// on.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct VectorIterator2 { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct IteratorBase { }
	/// <summary>
	/// Both are 4 bytes, and ResetIteratorAdapter resets them in a chain down to ResetIteratorBase.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct IteratorAdapter { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct IteratorCore { }

	/// <summary>
	/// NativeVector repeats the 24-byte list shape, with its own 8-byte iterators and 4-byte
	/// iterator bases.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] internal struct NativeVector { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct VectorIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct VectorRangeIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct VectorIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct VectorIteratorRoot { }

	/// <summary>
	/// NodeTree is 28 bytes. CompareKeys casts a TreeCursor to the nested EpEquality, and both are
	/// 8 bytes, so the cast keeps the layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass] internal struct NodeTree
	{
		[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct EpEquality { }
		[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct TreeIterator { }
	}
	/// <summary>
	/// MapRoot._Node is 84 bytes; SwapNodePointers exchanges pointers to these nodes and leaves the
	/// nodes themselves untouched.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct MapRoot
	{
		[StructLayout(LayoutKind.Sequential, Size = 84), NativeCppClass] internal struct _Node { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct TreeCursor { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct NodeBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NodeRebindBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NodeRebindAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NodeRebindRef { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct fn { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct fr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ft { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct gb { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct gc { }

	/// <summary>
	/// LinkedList is 28 bytes and nests its 8-byte iterator, while ListNodeBase._Node gives each
	/// node 52 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass] internal struct LinkedList
	{
		[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct ListIterator { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct ListIteratorRef { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ListIteratorRoot { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ListNodeBase
	{
		[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass] internal struct _Node { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ListBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ListHeadBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ListRootBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StorageBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StorageRoot { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NodeAllocator { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NodeAllocatorRef { }
}
