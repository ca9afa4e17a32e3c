/*
 * Keeps 32-bit native containers of text-display pointers, text-box list nodes and track trees in
 * order, and sends show-finder status and window messages. Containers are addressed by raw byte
 * offsets. A vector holds an allocator at +8 and first, last and end pointers at +12, +16 and +20.
 * A list or tree keeps its head node at +20, and a tree keeps its size at +24. Checked iterators
 * keep their position at +4 and check it against the bound container, reporting any bad use
 * through _invalid_parameter_noinfo. The later helpers own module-wide window, GDI and finder
 * state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using std;
using static std.LinkedList;
using static std.NodeTree;

internal partial class Module1 {
	/// <summary>
	/// Element count comes from the byte distance between last (+16) and first (+12), shifted right
	/// by 2 for 4-byte pointers. For example, first 0x1000 and last 0x100C give 12 bytes, which is
	/// 3 elements.
	/// </summary>
	internal unsafe static uint GetVectorSize(NativeVector* self) {
		uint result = (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 2);
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** GetVectorItemRef(NativeVector* self, uint _Pos) {
		// Index 3 in a 3-element vector is already past the end. It is reported before the address
		// is formed.
		if (_Pos >= GetVectorSize(self)) {
			_invalid_parameter_noinfo();
		}
		// The slot address is first plus 4 bytes per index, so index 2 from 0x1000 gives 0x1008.
		cShow.cShowPanel.cTextDisplay** result = (cShow.cShowPanel.cTextDisplay**)(*(int*)((nint)self + 12) + (int)(_Pos * 4u));
		return result;
	}

	internal unsafe static TreeIterator* MakeTreeEndIterator(NodeTree* self, TreeIterator* result) {
		// The head node at +20 is the end position. Iterating from the first node stops when this
		// position is reached.
		MakeIterator(result, (std.MapRoot._Node*)*(int*)((nint)self + 20), self);
		TreeIterator* iterator = result;
		return iterator;
	}

	internal unsafe static uint GetTreeSize(NodeTree* self) {
		uint result = (uint)(*(int*)((nint)self + 24));
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay.cTextBox* GetListIteratorTextBox(ListIterator* self) {
		// Reading needs an iterator that IteratorIsValid accepts. It must also not sit on the
		// list's head node at +20, because the head carries no value.
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		if (*(int*)((nint)self + 4) == *(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 20)) {
			_invalid_parameter_noinfo();
		}
		// The text box is stored inline in the node, 8 bytes past the two link words.
		cShow.cShowPanel.cTextDisplay.cTextBox* result = GetNodeValuePointer((ListNodeBase._Node*)(*(int*)((nint)self + 4)));
		return result;
	}

	internal unsafe static ListIterator* AdvanceListIteratorNode(ListIterator* self) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		// Stepping from the head is reported before the move. The step then follows the link word
		// at offset 0 of the current node.
		if (*(int*)((nint)self + 4) == *(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 20)) {
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)self + 4) = *(int*)GetNodeNextPointer((ListNodeBase._Node*)(*(int*)((nint)self + 4)));
		ListIterator* result = self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ListIteratorNotEqual(ListIterator* self, ListIterator* _Right) {
		int notEqual;
		if (!ListIteratorEquals(self, _Right)) {
			notEqual = 1;
		} else {
			notEqual = 0;
		}
		bool result = notEqual != 0;
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** GetVectorIteratorRef(VectorIterator* self) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		// Reading is only allowed strictly below the container's last pointer (+16). A pointer
		// equal to last is an end position and is reported.
		if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 16))) {
			_invalid_parameter_noinfo();
		}
		cShow.cShowPanel.cTextDisplay** result = (cShow.cShowPanel.cTextDisplay**)(*(int*)((nint)self + 4));
		return result;
	}

	internal unsafe static VectorIterator* AdvanceVectorIterator(VectorIterator* self) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		// Same bound as reading, so an iterator already at last cannot step further. A legal step
		// adds 4 bytes, one pointer.
		if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 16))) {
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
		VectorIterator* result = self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorIteratorNotEqual(VectorIterator* self, VectorIterator* _Right) {
		int notEqual;
		if (!VectorIteratorEquals(self, _Right)) {
			notEqual = 1;
		} else {
			notEqual = 0;
		}
		bool result = notEqual != 0;
		return result;
	}

	/// <summary>
	/// Destruction passes down through ListBase and ListNodeBase to crd. None of these layers frees
	/// the nodes itself.
	/// </summary>
	internal unsafe static void DestroyListHeadBase(ListHeadBase* self) {
		DestroyListBase((ListBase*)self);
	}

	internal unsafe static void DestroyStorageBase(StorageBase* self) {
		crn((StorageRoot*)self);
	}

	internal unsafe static void DestroyListBase(ListBase* self) {
		DestroyListNodeBase((ListNodeBase*)self);
	}

	internal unsafe static void DestroyListNodeBase(ListNodeBase* self) {
		crd((ListRootBase*)self);
	}

	internal unsafe static ListNodeBase._Node** GetNodeNextPointer(ListNodeBase._Node* _Pnode) {
		// A node's link at offset 0 is returned as a pointer to that slot, so callers can read it
		// or overwrite it.
		ListNodeBase._Node** next = (ListNodeBase._Node**)_Pnode;
		return next;
	}

	internal unsafe static ListNodeBase._Node** GetNodeLinkPointer(ListNodeBase._Node* _Pnode) {
		// The second link word sits 4 bytes into the node. MoveListIteratorToNext follows this
		// one.
		ListNodeBase._Node** link = (ListNodeBase._Node**)((nint)_Pnode + 4u);
		return link;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay.cTextBox* GetNodeValuePointer(ListNodeBase._Node* _Pnode) {
		cShow.cShowPanel.cTextDisplay.cTextBox* value = (cShow.cShowPanel.cTextDisplay.cTextBox*)((nint)_Pnode + 8u);
		return value;
	}

	internal unsafe static ListIteratorRef* MakeListEndIterator(LinkedList* self, ListIteratorRef* result) {
		MakeListIteratorAt(result, (ListNodeBase._Node*)(*(int*)((nint)self + 20)), self);
		ListIteratorRef* iterator = result;
		return iterator;
	}

	internal unsafe static void ClearLinkedList(LinkedList* self) {
		// The order matters. ClearTree runs first, then both link slots of the head are released.
		// After that the head node itself is deleted and +20 is zeroed, so no later call touches
		// freed memory through the list.
		ClearTree(self);
		DestroyListNodePointer((NodeAllocatorRef*)((nint)self + 12), GetNodeNextPointer((ListNodeBase._Node*)(*(int*)((nint)self + 20))));
		DestroyListNodePointer((NodeAllocatorRef*)((nint)self + 12), GetNodeLinkPointer((ListNodeBase._Node*)(*(int*)((nint)self + 20))));
		DeallocateListNodes((NodeAllocator*)((nint)self + 8), (ListNodeBase._Node*)(*(int*)((nint)self + 20)), 1u);
		*(int*)((nint)self + 20) = 0;
	}

	internal unsafe static ComparatorBase* GetListAllocatorSelf(ComparatorBase* self) {
		return self;
	}

	/// <summary>
	/// The count is not used: the whole block at _Ptr is deleted in one call.
	/// </summary>
	internal unsafe static void DeallocateListNodes(NodeAllocator* self, ListNodeBase._Node* _Ptr, uint count) {
		delete(_Ptr);
	}

	internal unsafe static void FreeListNode(NodeAllocator* self, ListNodeBase._Node* _Ptr) {
		DestroyListNode(_Ptr);
	}

	internal unsafe static uint GetVectorCount(NativeVector* self) {
		int capacity;
		// Capacity is 0 when no storage exists. Otherwise it is (end − first) >> 2, so 0x1000 to
		// 0x1014 gives 5 slots.
		if (*(int*)((nint)self + 12) == 0) {
			capacity = 0;
		} else {
			capacity = *(int*)((nint)self + 20) - *(int*)((nint)self + 12) >> 2;
		}
		uint result = (uint)capacity;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReserveVectorCapacity(NativeVector* self, uint _Capacity) {
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		bool result;
		// A request for zero slots allocates nothing and returns false. Any nonzero request that
		// gets past the limit check returns true.
		if (_Capacity == 0u) {
			result = false;
		} else {
			// A request above GetVectorMaxCapacity goes to csj() instead of allocating.
			if (GetVectorMaxCapacity(self) < _Capacity) {
				csj();
			} else {
				*(int*)((nint)self + 12) = (int)AllocateVectorStorage((ValueHolder*)((nint)self + 8), _Capacity);
				*(int*)((nint)self + 16) = *(int*)((nint)self + 12);
				*(int*)((nint)self + 20) = *(int*)((nint)self + 12) + (int)_Capacity * 4;
			}
			result = true;
		}
		return result;
	}

	internal unsafe static void ReleaseVectorStorage(NativeVector* self) {
		// With no storage there is nothing to destroy or free. Otherwise the live range [first,
		// last) is destroyed and the whole block is freed. The slot count passed is (end − first)
		// >> 2, not the live count.
		if (*(int*)((nint)self + 12) != 0) {
			DestroyVectorRange(self, (cShow.cShowPanel.cTextDisplay**)(*(int*)((nint)self + 12)), (cShow.cShowPanel.cTextDisplay**)(*(int*)((nint)self + 16)));
			DeallocateVectorStorage((ValueHolder*)((nint)self + 8), (cShow.cShowPanel.cTextDisplay**)(*(int*)((nint)self + 12)), (uint)(*(int*)((nint)self + 20) - *(int*)((nint)self + 12) >> 2));
		}
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** UninitializedFillVectorRange(NativeVector* self, cShow.cShowPanel.cTextDisplay** _Ptr, uint _Count, cShow.cShowPanel.cTextDisplay** _Val) {
		cth(_Ptr, _Count, _Val, (ValueHolder*)((nint)self + 8));
		// The returned pointer sits just past the filled slots. Filling 3 from 0x2000 returns
		// 0x200C.
		cShow.cShowPanel.cTextDisplay** result = (cShow.cShowPanel.cTextDisplay**)((nint)_Ptr + (int)(_Count * 4u));
		return result;
	}

	internal unsafe static ValueHolder* GetVectorAllocator(ValueHolder* self) {
		return self;
	}

	[SpecialName]
	internal unsafe static ValueHolder* AssignVectorAllocator(ValueHolder* self, ValueHolder* other) {
		return self;
	}

	internal unsafe static PairHolder* GetRebindAllocatorTarget(PairHolder* self) {
		return self;
	}

	[SpecialName]
	internal unsafe static PairHolder* AssignRebindAllocatorTarget(PairHolder* self, PairHolder* other) {
		return self;
	}

	internal unsafe static ListIterator* InitListIterator(ListIterator* self, ListNodeBase._Node* _Pnode, LinkedList* _Plist) {
		// The base is reset and the node stored before the list pointer is checked. Binding only
		// happens after the null report.
		ResetListIteratorRoot((ListIteratorRoot*)self);
		*(int*)((nint)self + 4) = (int)_Pnode;
		if (_Plist == null) {
			_invalid_parameter_noinfo();
		}
		BindIteratorToContainer((std._Iterator_base_aux*)self, (std._Container_base_aux*)_Plist);
		return self;
	}

	internal unsafe static ListIterator* MoveListIteratorToNext(ListIterator* self) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)self + 4) = *(int*)GetNodeLinkPointer((ListNodeBase._Node*)(*(int*)((nint)self + 4)));
		if (*(int*)((nint)self + 4) == *(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 20)) {
			_invalid_parameter_noinfo();
		}
		ListIterator* result = self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ListIteratorEquals(ListIterator* self, ListIterator* _Right) {
		// Comparing requires a valid left iterator and two bases that IteratorEquals accepts. Only
		// then are the stored node pointers at +4 compared.
		if (!IteratorIsValid((std._Iterator_base_aux*)self) || !IteratorEquals((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
			_invalid_parameter_noinfo();
		}
		int equal;
		if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
			equal = 1;
		} else {
			equal = 0;
		}
		bool result = equal != 0;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VectorIteratorEquals(VectorIterator* self, VectorIterator* _Right) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self) || !IteratorEquals((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
			_invalid_parameter_noinfo();
		}
		int equal;
		// Vector iterators compare the same way, by the element address at +4.
		if (*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) {
			equal = 1;
		} else {
			equal = 0;
		}
		bool result = equal != 0;
		return result;
	}

	internal unsafe static VectorRangeIterator* InitVectorFromPointerRange(VectorRangeIterator* self, cShow.cShowPanel.cTextDisplay** _Ptr, std._Container_base_aux* _Pvector) {
		InitVectorIterator((VectorIterator*)self, _Ptr, _Pvector);
		return self;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay.cTextBox* GetListIteratorTextBoxRef(ListIteratorRef* self) {
		cShow.cShowPanel.cTextDisplay.cTextBox* result = GetListIteratorTextBox((ListIterator*)self);
		return result;
	}

	internal unsafe static ListIteratorRef* MoveListIteratorRefToNext(ListIteratorRef* self) {
		MoveListIteratorToNext((ListIterator*)self);
		ListIteratorRef* result = self;
		return result;
	}

	internal unsafe static ListIteratorRoot* ResetListIteratorRoot(ListIteratorRoot* self) {
		ResetIteratorBaseRoot((IteratorBaseRoot*)self);
		return self;
	}

	internal unsafe static IteratorBaseRoot* ResetIteratorBaseRoot(IteratorBaseRoot* self) {
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	/// <summary>
	/// The 0 passed to ctj is a fixed second argument. The requested count goes through unchanged.
	/// </summary>
	internal unsafe static ListNodeBase._Node* AllocateListNodes(NodeAllocator* self, uint _Count) {
		ListNodeBase._Node* result = ctj(_Count, 0);
		return result;
	}

	internal unsafe static void ConstructListNodePointer(NodeAllocatorRef* self, ListNodeBase._Node** _Ptr, ListNodeBase._Node** _Val) {
		ConstructNodeCopy(_Ptr, _Val);
	}

	internal unsafe static void DestroyListNodePointer(NodeAllocatorRef* self, ListNodeBase._Node** _Ptr) {
		ReleaseNodePointer(_Ptr);
	}

	internal unsafe static uint GetVectorMaxCapacity(NativeVector* self) {
		uint result = GetAllocatorMaxCount((ValueHolder*)((nint)self + 8));
		return result;
	}

	internal unsafe static void DestroyVectorRange(NativeVector* self, cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last) {
		// For these pointer elements the range destruction is empty. Nothing is run per slot.
		DestroyVectorRangeNoop(_First, _Last, (ValueHolder*)((nint)self + 8));
	}

	internal unsafe static void DeallocateVectorStorage(ValueHolder* self, cShow.cShowPanel.cTextDisplay** _Ptr, uint count) {
		delete(_Ptr);
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** AllocateVectorStorage(ValueHolder* self, uint _Count) {
		cShow.cShowPanel.cTextDisplay** result = ctr(_Count, 0);
		return result;
	}

	internal unsafe static ListNodeBase._Node* GetListIteratorNode(ListIterator* self) {
		ListNodeBase._Node* result = (ListNodeBase._Node*)(*(int*)((nint)self + 4));
		return result;
	}

	internal unsafe static VectorIterator* InitVectorIterator(VectorIterator* self, cShow.cShowPanel.cTextDisplay** _Ptr, std._Container_base_aux* _Pvector) {
		ResetVectorIteratorBase((VectorIteratorBase*)self);
		// The pointer must lie within [first, last] of the container, both ends included. An end
		// iterator equal to last is therefore accepted. A null container is reported as well.
		if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || (nuint)(nint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16))) {
			_invalid_parameter_noinfo();
		}
		BindIteratorToContainer((std._Iterator_base_aux*)self, _Pvector);
		*(int*)((nint)self + 4) = (int)_Ptr;
		return self;
	}

	internal unsafe static int VectorIteratorDifference(VectorIterator* self, VectorIterator* _Right) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self) || !IteratorEquals((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
			_invalid_parameter_noinfo();
		}
		// The byte difference is shifted into element units. 0x1010 minus 0x1004 is 12 bytes, so
		// the result is 3. Swapping the operands gives −12 >> 2, which is −3.
		int result = *(int*)((nint)self + 4) - *(int*)((nint)_Right + 4) >> 2;
		return result;
	}

	internal unsafe static ListIteratorRef* MakeListIteratorAt(ListIteratorRef* self, ListNodeBase._Node* _Pnode, LinkedList* _Plist) {
		InitListIterator((ListIterator*)self, _Pnode, _Plist);
		return self;
	}

	internal unsafe static VectorIteratorBase* ResetVectorIteratorBase(VectorIteratorBase* self) {
		ResetVectorIteratorRoot((VectorIteratorRoot*)self);
		return self;
	}

	internal unsafe static VectorIteratorRoot* ResetVectorIteratorRoot(VectorIteratorRoot* self) {
		ResetIteratorBase((std._Iterator_base_aux*)self);
		return self;
	}

	internal unsafe static uint GetListNodeMaxCount(LinkedList* self) {
		uint result = GetListAllocatorMaxCount((ComparatorBase*)((nint)self + 16));
		return result;
	}

	internal unsafe static void ConstructTextBoxRange(ComparatorBase* self, cShow.cShowPanel.cTextDisplay.cTextBox* _Ptr, cShow.cShowPanel.cTextDisplay.cTextBox* _Val) {
		ctu(_Ptr, _Val);
	}

	internal unsafe static uint GetAllocatorMaxCount(ValueHolder* self) {
		// The constant is greater than zero, so the fallback of 1 is never chosen. The method
		// always returns this constant.
		uint maxCount = 1073741823u;
		uint count;
		if (0u < maxCount) {
			count = maxCount;
		} else {
			count = 1u;
		}
		uint result = count;
		return result;
	}

	internal unsafe static VectorRangeIterator* AdvanceVectorRangeIterator(VectorRangeIterator* self, int _Off) {
		AdvanceVectorIteratorBy((VectorIterator*)self, _Off);
		VectorRangeIterator* result = self;
		return result;
	}

	internal unsafe static uint GetListAllocatorMaxCount(ComparatorBase* self) {
		// As in GetAllocatorMaxCount, the zero test always keeps the constant, so this value is
		// returned unchanged.
		uint maxCount = 97612893u;
		uint count;
		if (0u < maxCount) {
			count = maxCount;
		} else {
			count = 1u;
		}
		uint result = count;
		return result;
	}

	internal unsafe static VectorIterator* AdvanceVectorIteratorBy(VectorIterator* self, int _Off) {
		if (!IteratorIsValid((std._Iterator_base_aux*)self)) {
			_invalid_parameter_noinfo();
		}
		// The target is position + _Off·4 and must stay within [first, last] of the container.
		// From 0x1000 with _Off 2 the target is 0x1008. It is compared as unsigned, so a negative
		// offset that goes below first is caught by the lower bound.
		if ((uint)(*(int*)((nint)self + 4) + _Off * 4) > (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 16)) || (uint)(*(int*)((nint)self + 4) + _Off * 4) < (uint)(*(int*)((nint)GetIteratorContainer((std._Iterator_base_aux*)self) + 12))) {
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + _Off * 4;
		VectorIterator* result = self;
		return result;
	}

	internal unsafe static void DestroyListNode(ListNodeBase._Node* _Ptr) {
		// Flag 0 leaves bit 0 clear. Only the node's text box is destroyed here, and the node
		// memory stays allocated.
		DeallocateListNodeIfOwned(_Ptr, 0u);
	}

	internal unsafe static NodeAllocatorRef* GetNodeAllocatorRefSelf(NodeAllocatorRef* self, ComparatorBase* other) {
		return self;
	}

	internal unsafe static void ConstructNodeCopy(ListNodeBase._Node** _Ptr, ListNodeBase._Node** _Val) {
		void* place = _Ptr;
		// The pointer is built in place at _Ptr through AllocateAt with a size of 4. The stored
		// value is copied only when that returns non-null.
		ListNodeBase._Node** node = (ListNodeBase._Node**)AllocateAt(4u, place);
		ListNodeBase._Node** result;
		if (node != null) {
			*(int*)node = *(int*)_Val;
			result = node;
		} else {
			result = null;
		}
	}

	/// <summary>
	/// Releasing a pointer slot needs no work. ClearLinkedList still calls this for each head link.
	/// </summary>
	internal unsafe static void ReleaseNodePointer(ListNodeBase._Node** _Ptr) {
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** CopyRangeToVectorStorage(NativeVector* self, cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Ptr) {
		cShow.cShowPanel.cTextDisplay** result = cuf(_First, _Last, _Ptr, (ValueHolder*)((nint)self + 8));
		return result;
	}

	internal unsafe static NodeRebindAllocator* RebindAllocatorToVectorAllocator(NodeRebindAllocator* self, ValueHolder* other) {
		return self;
	}

	internal unsafe static NodeRebindRef* RebindRefToTarget(NodeRebindRef* self, PairHolder* other) {
		return self;
	}

	internal unsafe static NodeAllocator* RebindNodeAllocatorToList(NodeAllocator* self, ComparatorBase* other) {
		return self;
	}

	internal unsafe static NodeRebindBase* RebindBaseToTarget(NodeRebindBase* self, PairHolder* other) {
		return self;
	}

	internal unsafe static NodeRebindAllocator* RebindAllocatorToListAllocator(NodeRebindAllocator* self, ComparatorBase* other) {
		return self;
	}

	internal unsafe static NodeRebindAllocator* RebindAllocatorToTarget(NodeRebindAllocator* self, PairHolder* other) {
		return self;
	}

	internal unsafe static void* DeallocateListNodeIfOwned(ListNodeBase._Node* self, uint flags) {
		DestroyListNodeValue(self);
		// The node memory is deleted only when bit 0 of flags is set. The text box at +8 is always
		// destroyed first.
		if ((flags & 1u) != 0u) {
			delete(self);
		}
		void* result = self;
		return result;
	}

	internal unsafe static void DestroyListNodeValue(ListNodeBase._Node* self) {
		DestroyTextBox((cShow.cShowPanel.cTextDisplay.cTextBox*)((nint)self + 8u));
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** GetIteratorBase(cShow.cShowPanel.cTextDisplay*** _It) {
		std._Unchanged_checked_iterator_base_type_tag tag = default(std._Unchanged_checked_iterator_base_type_tag);
		cShow.cShowPanel.cTextDisplay** result = GetIteratorBaseUnchecked(_It, tag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* ReturnRandomAccessTagRef(std.random_access_iterator_tag* self, cShow.cShowPanel.cTextDisplay*** first, cShow.cShowPanel.cTextDisplay*** second) {
		std.random_access_iterator_tag* result = self;
		return result;
	}

	internal unsafe static std._Scalar_ptr_iterator_tag MakeScalarIteratorTag(cShow.cShowPanel.cTextDisplay*** first, cShow.cShowPanel.cTextDisplay*** second) {
		std._Scalar_ptr_iterator_tag tag;
		std._Scalar_ptr_iterator_tag empty = default(std._Scalar_ptr_iterator_tag);
		tag = empty;
		std._Scalar_ptr_iterator_tag result;
		result = tag;
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** CopyRangeForward(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.random_access_iterator_tag category, std._Scalar_ptr_iterator_tag ptrTag, std._Range_checked_iterator_tag checkedTag) {
		// The count is (last − first) >> 2. memmove_s handles overlap, and an empty or reversed
		// range copies nothing. The returned pointer is dest plus count slots, so 3 pointers to
		// 0x3000 return 0x300C.
		int count = (int)((nint)_Last - (nint)_First >> 2);
		cShow.cShowPanel.cTextDisplay** end = (cShow.cShowPanel.cTextDisplay**)((nint)_Dest + count * 4);
		if (count > 0) {
			memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
		}
		cShow.cShowPanel.cTextDisplay** result;
		result = end;
		return result;
	}

	internal unsafe static void FillRangeCount(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val, ValueHolder* allocator, std._Scalar_ptr_iterator_tag ptrTag, std._Range_checked_iterator_tag checkedTag) {
		cuj(_First, _Count, _Val);
	}

	internal unsafe static void DestroyVectorRangeNoop(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, ValueHolder* _Al, std._Scalar_ptr_iterator_tag ptrTag) {
	}

	internal unsafe static void AssignRangeValue(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Val) {
		// The loop stops on exact equality with _Last. Every slot in [_First, _Last) gets the same
		// pointer value read from _Val.
		while ((nint)_First != (nint)_Last) {
			*(int*)_First = *(int*)_Val;
			_First = (cShow.cShowPanel.cTextDisplay**)((nint)_First + 4u);
		}
	}

	internal unsafe static std._Undefined_move_tag MakeUndefinedMoveTag(cShow.cShowPanel.cTextDisplay*** iterator) {
		std._Undefined_move_tag tag;
		std._Undefined_move_tag empty = default(std._Undefined_move_tag);
		tag = empty;
		std._Undefined_move_tag result;
		result = tag;
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** GetIteratorBaseUnchecked(cShow.cShowPanel.cTextDisplay*** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
		// The stored pointer value is returned as it is, with no range checks.
		cShow.cShowPanel.cTextDisplay** result = (cShow.cShowPanel.cTextDisplay**)(*(int*)_It);
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** MoveRangeUndefined(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, ValueHolder* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag) {
		cShow.cShowPanel.cTextDisplay** result = cuo(_First, _Last, _Dest, _Al);
		return result;
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** CopyRangeBackward(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.random_access_iterator_tag category, std._Scalar_ptr_iterator_tag ptrTag, std._Range_checked_iterator_tag checkedTag) {
		int count = (int)((nint)_Last - (nint)_First >> 2);
		// Here _Dest marks the end of the target. With 3 elements and _Dest 0x2010, the copy
		// starts at 0x2004 and that start is returned.
		cShow.cShowPanel.cTextDisplay** start = (cShow.cShowPanel.cTextDisplay**)((nint)_Dest - count * 4);
		if (count > 0) {
			memmove_s(start, (uint)(count * 4), _First, (uint)(count * 4));
		}
		cShow.cShowPanel.cTextDisplay** result;
		result = start;
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* ReturnRandomAccessTagCopy(std.random_access_iterator_tag* self, cShow.cShowPanel.cTextDisplay*** iterator) {
		std.random_access_iterator_tag* result = self;
		return result;
	}

	internal unsafe static void FillRangeCountBackward(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val, std._Range_checked_iterator_tag checkedTag) {
		// Despite the name, this fills forward: _Count slots from _First upward each get the
		// pointer from _Val.
		while (0u < _Count) {
			*(int*)_First = *(int*)_Val;
			_Count = _Count - 1u;
			_First = (cShow.cShowPanel.cTextDisplay**)((nint)_First + 4u);
		}
	}

	internal unsafe static cShow.cShowPanel.cTextDisplay** CopyRangeForwardCounted(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, ValueHolder* allocator, std._Scalar_ptr_iterator_tag ptrTag, std._Range_checked_iterator_tag checkedTag) {
		// This counted copy works like CopyRangeForward, but uses an unsigned count and ignores
		// the allocator argument.
		uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
		cShow.cShowPanel.cTextDisplay** end = (cShow.cShowPanel.cTextDisplay**)((nint)_Dest + (int)(count * 4u));
		if (count > 0u) {
			memmove_s(_Dest, count * 4u, _First, count * 4u);
		}
		cShow.cShowPanel.cTextDisplay** result;
		result = end;
		return result;
	}

	internal unsafe static float GetDisplayScale(cDisplayPanel* self) {
		float result = *(float*)((nint)self + 8u);
		return result;
	}

	internal unsafe static int ProcessMainWindowMessage(HWND__* hwnd, uint msg, uint wParam, int lParam) {
		// cvf gets the first chance at every message. Only a zero result hands the message on to
		// dao with this window's stored value, bmu. The other three handlers differ only in the
		// value they pass (bmt, bms, bmr).
		int handled = cvf(hwnd, msg, wParam, lParam);
		if (handled == 0) {
			handled = dao(bmu, hwnd, msg, wParam, lParam);
		}
		int result = handled;
		return result;
	}

	internal unsafe static int ProcessTrayWindowMessage(HWND__* hwnd, uint msg, uint wParam, int lParam) {
		int handled = cvf(hwnd, msg, wParam, lParam);
		if (handled == 0) {
			handled = dao(bmt, hwnd, msg, wParam, lParam);
		}
		int result = handled;
		return result;
	}

	internal unsafe static int ProcessSecondaryWindowMessage(HWND__* hwnd, uint msg, uint wParam, int lParam) {
		int handled = cvf(hwnd, msg, wParam, lParam);
		if (handled == 0) {
			handled = dao(bms, hwnd, msg, wParam, lParam);
		}
		int result = handled;
		return result;
	}

	internal unsafe static int ProcessResultWindowMessage(HWND__* hwnd, uint msg, uint wParam, int lParam) {
		int handled = cvf(hwnd, msg, wParam, lParam);
		if (handled == 0) {
			handled = dao(bmr, hwnd, msg, wParam, lParam);
		}
		int result = handled;
		return result;
	}

	internal unsafe static void SetCurrentShow(cShow* show) {
		// The previous show is moved into blz only when the show changes. Setting the same show
		// again keeps the older blz.
		if (show != bly) {
			blz = bly;
			bly = show;
		}
	}

	internal unsafe static void ReleaseGdiResources() {
		if (bmq != null) {
			// The window in bmq is destroyed first, then each of the nine GDI handles is deleted.
			// Every handle is nulled after release, so a second call skips it.
			DestroyWindow(bmq);
			bmq = null;
		}
		if (bmf != null) {
			DeleteObject((void*)bmf);
			bmf = null;
		}
		if (bme != null) {
			DeleteObject((void*)bme);
			bme = null;
		}
		if (bmd != null) {
			DeleteObject((void*)bmd);
			bmd = null;
		}
		if (bmc != null) {
			DeleteObject((void*)bmc);
			bmc = null;
		}
		if (bmb != null) {
			DeleteObject((void*)bmb);
			bmb = null;
		}
		if (bma != null) {
			DeleteObject((void*)bma);
			bma = null;
		}
		if (bmh != null) {
			DeleteObject((void*)bmh);
			bmh = null;
		}
		if (bmg != null) {
			DeleteObject((void*)bmg);
			bmg = null;
		}
		if (blx != null) {
			DeleteObject((void*)blx);
			blx = null;
		}
	}

	internal unsafe static void StartRefreshTimer() {
		if (GetFirstPanelItem() != null) {
			if (bmq != null) {
				// The timer runs only when GetFirstPanelItem returns an item. It uses timer id 2
				// on window bmq, fires every 33 milliseconds and has no callback. Without a
				// window, cct() is called instead.
				SetTimer(bmq, 2u, 33u, 0);
			} else {
				cct();
			}
		}
	}

	internal unsafe static void PostFinderStatusMessage([MarshalAs(UnmanagedType.U1)] bool show, cShowFinder.eStatus msgType) {
		if (bmq != null) {
			// With a window, the flag goes in wParam as 1 or 0 and the status in lParam of message
			// 1035. Without one, both are kept in bmo and bmn.
			PostMessageA(bmq, 1035u, show ? 1u : 0u, (int)msgType);
		} else {
			bmo = show;
			bmn = msgType;
		}
	}

	internal unsafe static void HandleFinderStatus(cShowFinder.eStatus status) {
		switch (status) {
		// Disabled and Connected both post a cleared flag with Checking. Checking posts a set flag
		// with itself. Statuses not listed here do nothing.
		case cShowFinder.eStatus.eStatus_Disabled:
			PostFinderStatusMessage(false, cShowFinder.eStatus.eStatus_Checking);
			break;
		case cShowFinder.eStatus.eStatus_Checking:
			PostFinderStatusMessage(true, status);
			break;
		case cShowFinder.eStatus.eStatus_Connected:
			PostFinderStatusMessage(false, cShowFinder.eStatus.eStatus_Checking);
			if (bmq != null) {
				// Connected also posts message 1036, but only when the window exists.
				PostMessageA(bmq, 1036u, 0u, 0);
			}
			break;
		case cShowFinder.eStatus.eStatus_BadVersion:
		case cShowFinder.eStatus.eStatus_NotAuthorised:
		case cShowFinder.eStatus.eStatus_ConnectError:
		case cShowFinder.eStatus.eStatus_Disconnected:
		case cShowFinder.eStatus.eStatus_Excluded:
			// Every error status posts 1037, then a set flag with the status itself, then calls
			// cds().
			PostMessageA(bmq, 1037u, 0u, 0);
			PostFinderStatusMessage(true, status);
			cds();
			break;
		}
	}

	internal unsafe static void SwapContainerBases(std._Container_base_aux* self, std._Container_base_aux* _Right) {
		// The aux pointers are swapped first. The second swap then reads the swapped pointers and
		// swaps the first 4-byte words of the two aux blocks.
		SwapAuxContainers((std._Aux_cont**)self, (std._Aux_cont**)_Right);
		SwapUInts((uint*)*(int*)self, (uint*)*(int*)_Right);
	}

	internal unsafe static ArchiveSearch* GetArchiveSearchSelf(ArchiveSearch* self) {
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TrackLessThan(cShow.tTrack* self, cShow.tTrack* other) {
		bool less;
		// Tracks order by the int at offset 0 and fall back to the int at +4 on a tie. (1,9) is
		// less than (2,0), and (3,4) is less than (3,5).
		if (*(int*)self != *(int*)other) {
			int firstLess;
			if (*(int*)self < *(int*)other) {
				firstLess = 1;
			} else {
				firstLess = 0;
			}
			less = firstLess != 0;
		} else {
			int secondLess;
			if (*(int*)((nint)self + 4) < *(int*)((nint)other + 4)) {
				secondLess = 1;
			} else {
				secondLess = 0;
			}
			less = secondLess != 0;
		}
		bool result = less;
		return result;
	}

	internal unsafe static void StopFinderThread(cShowFinder* self) {
		// The thread handle at +256 is the guard: zero means there is nothing to stop. A thread
		// still Checking is first set to Disabled through SetFinderStatus. The handle is then
		// terminated, closed and zeroed, so a repeat call does nothing.
		if (*(int*)((nint)self + 256) != 0) {
			if (cvo(self) == cShowFinder.eStatus.eStatus_Checking) {
				SetFinderStatus(self, cShowFinder.eStatus.eStatus_Disabled);
			}
			TerminateThread(*(int*)((nint)self + 256), 0u);
			CloseHandle(*(int*)((nint)self + 256));
			*(int*)((nint)self + 256) = 0;
		}
	}

	internal unsafe static void SetFinderStatus(cShowFinder* self, cShowFinder.eStatus status) {
		byte changedFlag;
		// The new status is stored before cvr is called, so cvr sees it. cvr runs only when the
		// value actually changes.
		if (*(int*)((nint)self + 12) != (int)status) {
			changedFlag = 1;
		} else {
			changedFlag = 0;
		}
		bool changed = changedFlag != 0;
		*(int*)((nint)self + 12) = (int)status;
		if (changed) {
			cvr(self, (cShowFinder.eStatus)(*(int*)((nint)self + 12)));
		}
	}

	internal unsafe static void ResetXmlReader(cXmlReader* self) {
		// The reset releases the pointer held at +4 through ReleaseXmlReaderPtr.
		ReleaseXmlReaderPtr((NullableString*)((nint)self + 4));
	}

	/// <summary>
	/// The four ints at 0–12 and the byte at 44 are copied directly. The members at 16 and 48 go
	/// through dcf. Returning self allows chained assignment.
	/// </summary>
	internal unsafe static cShow.tTrack* CopyTrackInfo(cShow.tTrack* self, cShow.tTrack* other) {
		*(int*)self = *(int*)other;
		*(int*)((nint)self + 4) = *(int*)((nint)other + 4);
		*(int*)((nint)self + 8) = *(int*)((nint)other + 8);
		*(int*)((nint)self + 12) = *(int*)((nint)other + 12);
		dcf((ElementHolder*)((nint)self + 16), (ElementHolder*)((nint)other + 16));
		*(byte*)((nint)self + 44) = *(byte*)((nint)other + 44);
		dcf((ElementHolder*)((nint)self + 48), (ElementHolder*)((nint)other + 48));
		cShow.tTrack* result = self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TreeIsEmpty(NodeTree* self) {
		int empty;
		// This reads the same size field at +24 that GetTreeSize returns.
		if (*(int*)((nint)self + 24) == 0) {
			empty = 1;
		} else {
			empty = 0;
		}
		bool result = empty != 0;
		return result;
	}

	internal unsafe static cShow.tTrack* GetTrackFromTreeIterator(TreeIterator* self) {
		cShow.tTrack* result = DereferenceIterator((EpEquality*)self);
		return result;
	}

	internal unsafe static TreeIterator* AdvanceTreeIterator(TreeIterator* self) {
		IncrementIterator((EpEquality*)self);
		TreeIterator* result = self;
		return result;
	}

	internal unsafe static TreeCursor* ResetTreeCursor(TreeCursor* self) {
		ResetTreeCursorBase((NodeBase*)self);
		TreeCursor* result = self;
		return result;
	}

	internal unsafe static TreeIterator* MoveTreeIteratorToNext(TreeIterator* self) {
		// The step calls DecrementIterator, so this moves toward earlier tree positions.
		DecrementIterator((EpEquality*)self);
		TreeIterator* result = self;
		return result;
	}

	internal unsafe static TreeCursor* AssignTreeCursor(TreeCursor* self, TreeIterator _Right) {
		// The right-hand iterator is passed by value into cwv.
		cwv((NodeBase*)self, _Right);
		return self;
	}

	internal unsafe static NodeBase* ResetTreeCursorBase(NodeBase* self) {
		// A reverse cursor moves on by stepping its set position back through DecrementIterator; it clears nothing.
		MoveTreeIteratorToNext((TreeIterator*)self);
		NodeBase* result = self;
		return result;
	}

	internal unsafe static void SwapAuxContainers(std._Aux_cont** _Left, std._Aux_cont** _Right) {
		// Swapping a slot with itself is skipped. Otherwise the two stored pointers trade places
		// through a saved copy.
		if ((nint)_Left != (nint)_Right) {
			std._Aux_cont* saved = (std._Aux_cont*)(*(int*)_Left);
			*(int*)_Left = *(int*)_Right;
			*(int*)_Right = (int)saved;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TreeCursorNotEqual(TreeCursor* _Left, TreeCursor* _Right) {
		int notEqual;
		// The cursors differ exactly when CompareKeys returns false.
		if (!CompareKeys(_Left, _Right)) {
			notEqual = 1;
		} else {
			notEqual = 0;
		}
		bool result = notEqual != 0;
		return result;
	}
}
