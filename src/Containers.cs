/*
 * Allocation, element construction, copying and teardown for native std containers, all done by
 * byte offset. Allocators return raw blocks of count times the element size and ignore their hint.
 * Constructors zero an element's string holders before the copy routine assigns into them, and
 * destructors free only the strings. ceh, cer, cev and crn all end in crd, which frees the aux
 * block the constructor allocated first. Growing past the size limit throws
 * InvalidOperationException with the std message.
 */
using System;

/// <summary>
/// The std containers' missing members: the history vector (192-byte items), the track list
/// (84-byte nodes holding a 76-byte track), the text-box list (52-byte nodes) and the
/// text-display vector (4-byte slots). Offset 0 of each container holds its aux block, which
/// records the container for its checked iterators.
/// </summary>
internal partial class Module1
{
	internal static unsafe std.AllocatorBase* dci(std.AllocatorBase* self, std.AllocatorBase* other)
	{
		return self;
	}

	internal static unsafe std._Container_base_aux* GetIteratorContainer(std._Iterator_base_aux* self)
	{
		// An iterator's first 4 bytes point at the aux block, which leads back to its container.
		return GetAuxContainer((std._Aux_cont*)*(int*)self);
	}

	internal static unsafe std._Aux_cont* AllocateAuxContainers(uint _Count, std._Aux_cont* hint)
	{
		return (std._Aux_cont*)@new(_Count * 4u);
	}

	/// <summary>
	/// cShowHistory's constructor: the aux block records the vector, which starts empty.
	/// </summary>
	internal static unsafe void ceg(std.HistoryList* self)
	{
		// The aux block is made and linked to the vector before anything else, and its pointer at
		// offset 0 is what crd frees at teardown.
		std._Aux_cont* aux = AllocateAuxContainers(1u, null);
		SetAuxContainer(aux, (std._Container_base_aux*)self);
		*(int*)self = (int)aux;
		InitHistoryCapacity(self, 0u);
	}

	internal static unsafe void ceh(std.HistoryList* self)
	{
		// Teardown mirrors ceg: the item buffer goes while the aux block still exists, then crd
		// frees the aux block.
		ClearBuffer(self);
		crd((std.ListRootBase*)self);
	}

	internal static void cff()
	{
		throw new InvalidOperationException("vector<T> too long");
	}

	internal static unsafe cShowHistory.cShowHistoryItem* AllocateHistoryItems(uint _Count, cShowHistory.cShowHistoryItem* hint)
	{
		// Each history item is 192 bytes, so 3 items request 576 bytes.
		return (cShowHistory.cShowHistoryItem*)@new(_Count * 192u);
	}

	internal static unsafe void DestroyItems(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, std.AllocatorWrapper* _Al)
	{
		DestroyItems(_First, _Last, _Al, MakeIteratorTag(&_First, &_Last));
	}

	internal static unsafe void ReleaseHistoryItem(cShowHistory.cShowHistoryItem* self)
	{
		// Six 28-byte string holders fill the first 168 bytes, at 0, 28, 56, 84, 112 and 140; the
		// last 24 bytes of the item are left as they are.
		for (int offset = 0; offset < 168; offset += 28)
		{
			DestroyElement((std.ElementHolder*)((nint)self + offset));
		}
	}

	internal static unsafe void czb(cShowHistory.cShowHistoryItem* _First, uint _Count, cShowHistory.cShowHistoryItem* _Val, std.AllocatorWrapper* _Al)
	{
		for (; _Count > 0u; _Count--)
		{
			ConstructElement(_Al, _First, _Val);
			_First = (cShowHistory.cShowHistoryItem*)((nint)_First + 192);
		}
	}

	internal static unsafe cShowHistory.cShowHistoryItem* czg(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Dest, std.AllocatorWrapper* _Al)
	{
		// Returns one past the last slot written: copying 2 items into d returns d plus 384 bytes,
		// and an empty range returns _Dest unchanged.
		for (; _First != _Last; _First = (cShowHistory.cShowHistoryItem*)((nint)_First + 192))
		{
			ConstructElement(_Al, _Dest, _First);
			_Dest = (cShowHistory.cShowHistoryItem*)((nint)_Dest + 192);
		}
		return _Dest;
	}

	/// <summary>
	/// Builds an item in place: its six strings start empty, then everything is copied.
	/// </summary>
	internal static unsafe void czp(cShowHistory.cShowHistoryItem* _Ptr, cShowHistory.cShowHistoryItem* _Val)
	{
		// Zeroing the six holders turns them into empty strings, so CopyHistoryItem assigns into
		// valid holders instead of raw memory.
		new Span<byte>(_Ptr, 168).Clear();
		CopyHistoryItem(_Ptr, _Val);
	}

	internal static unsafe void AssignRangeTagged(std.NodeTree* self, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last, std.input_iterator_tag tag)
	{
		std.NodeTree.EpEquality end;
		// The list is emptied first and the tracks go in before the end position, so they keep the
		// order of the source range.
		ClearList(self);
		CopyEpEqAtBase(self, &end);
		InsertRangeTagged(self, end, _First, _Last, default(std.forward_iterator_tag));
	}

	/// <summary>
	/// Inserts a copy of each track of [_First, _Last) before _Where.
	/// </summary>
	internal static unsafe void InsertRangeTagged(std.NodeTree* self, std.NodeTree.EpEquality _Where, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last, std.forward_iterator_tag tag)
	{
		std.MapRoot._Node* next = GetIteratorNode(&_Where);
		for (; IteratorNotEqual(&_First, &_Last); IncrementIterator(&_First))
		{
			// The difference of the two sizes is the room left; below 1, the insert throws before
			// any node is allocated for that track.
			if (GetListSize(self) - GetTreeSize(self) < 1u)
			{
				throw new InvalidOperationException("list<T> too long");
			}
			std.MapRoot._Node* prev = (std.MapRoot._Node*)*(int*)PrevLink(next);
			// The count at 24 rises and the neighbours are relinked only after InsertTrack has
			// built the track, so a throwing copy leaves the list's links and size as they were.
			std.MapRoot._Node* node = AllocateNode((std.NodeRebindBase*)((nint)self + 8), 1u);
			AssignNodePointer((std.NodeRebindRef*)((nint)self + 16), NextLink(node), &next);
			AssignNodePointer((std.NodeRebindRef*)((nint)self + 16), PrevLink(node), &prev);
			InsertTrack((std.PairHolder*)((nint)self + 16), GetNodeValue(node), DereferenceIterator(&_First));
			*(int*)((nint)self + 24) = *(int*)((nint)self + 24) + 1;
			*(int*)PrevLink(next) = (int)node;
			*(int*)NextLink(prev) = (int)node;
		}
	}

	internal static unsafe std.MapRoot._Node* AllocateNodeArray(uint _Count, std.MapRoot._Node* hint)
	{
		// 84 bytes: the 76-byte track plus 8 bytes of link pointers.
		return (std.MapRoot._Node*)@new(_Count * 84u);
	}

	internal static unsafe void DestroyTrack(cShow.tTrack* self)
	{
		// Only the strings at 16 and 48 are destroyed; the ints and the flag byte are left as they
		// are.
		DestroyElement((std.ElementHolder*)((nint)self + 16));
		DestroyElement((std.ElementHolder*)((nint)self + 48));
	}

	internal static unsafe void CopyTrack(cShow.tTrack* self, cShow.tTrack* other)
	{
		// Both holders become empty strings before CopyTrackInfo assigns into them, the same order
		// czp uses.
		new Span<byte>((void*)((nint)self + 16), 28).Clear();
		new Span<byte>((void*)((nint)self + 48), 28).Clear();
		CopyTrackInfo(self, other);
	}

	internal static unsafe void cwv(std.NodeBase* self, std.NodeTree.TreeIterator _Right)
	{
		*(long*)self = *(long*)&_Right;
	}

	internal static unsafe void cer(std.gb* self)
	{
		crd((std.ListRootBase*)self);
	}

	internal static unsafe void cev(std.gc* self)
	{
		crd((std.ListRootBase*)self);
	}

	/// <summary>
	/// The container base's destructor: frees the aux block at offset 0.
	/// </summary>
	internal static unsafe void crd(std.ListRootBase* self)
	{
		delete((void*)*(int*)self);
	}

	internal static unsafe void crn(std.StorageRoot* self)
	{
		crd((std.ListRootBase*)self);
	}

	internal static unsafe void DestroyList(std.LinkedList* self)
	{
		ClearLinkedList(self);
		DestroyListHeadBase((std.ListHeadBase*)self);
	}

	internal static unsafe std.ListNodeBase._Node* ctj(uint _Count, int hint)
	{
		return (std.ListNodeBase._Node*)@new(_Count * 52u);
	}

	internal static unsafe void ctu(cShow.cShowPanel.cTextDisplay.cTextBox* _Ptr, cShow.cShowPanel.cTextDisplay.cTextBox* _Val)
	{
		// The string holder is zeroed so dcf copies into an empty string; the ints at 28, 32, 36
		// and 40 then fill out the 44-byte box.
		new Span<byte>(_Ptr, 28).Clear();
		dcf((std.ElementHolder*)_Ptr, (std.ElementHolder*)_Val);
		*(int*)((nint)_Ptr + 28) = *(int*)((nint)_Val + 28);
		*(int*)((nint)_Ptr + 32) = *(int*)((nint)_Val + 32);
		*(int*)((nint)_Ptr + 36) = *(int*)((nint)_Val + 36);
		*(int*)((nint)_Ptr + 40) = *(int*)((nint)_Val + 40);
	}

	internal static void csj()
	{
		cff();
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** ctr(uint _Count, int hint)
	{
		// Slots are 4-byte pointers, so 5 slots request 20 bytes.
		return (cShow.cShowPanel.cTextDisplay**)@new(_Count * 4u);
	}

	internal static unsafe void cth(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val, std.ValueHolder* _Al)
	{
		FillRangeCount(_First, _Count, _Val, _Al, MakeScalarIteratorTag(&_First, &_First), default(std._Range_checked_iterator_tag));
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** cuf(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.ValueHolder* _Al)
	{
		return CopyRangeForwardCounted(_First, _Last, _Dest, _Al, MakeScalarIteratorTag(&_First, &_Dest), default(std._Range_checked_iterator_tag));
	}

	internal static unsafe void cuj(cShow.cShowPanel.cTextDisplay** _First, uint _Count, cShow.cShowPanel.cTextDisplay** _Val)
	{
		FillRangeCountBackward(_First, _Count, _Val, default(std._Range_checked_iterator_tag));
	}

	internal static unsafe cShow.cShowPanel.cTextDisplay** cuo(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, cShow.cShowPanel.cTextDisplay** _Dest, std.ValueHolder* _Al)
	{
		return cuf(_First, _Last, _Dest, _Al);
	}

	internal static unsafe void DestroyVectorRangeNoop(cShow.cShowPanel.cTextDisplay** _First, cShow.cShowPanel.cTextDisplay** _Last, std.ValueHolder* _Al)
	{
		DestroyVectorRangeNoop(_First, _Last, _Al, MakeScalarIteratorTag(&_First, &_Last));
	}
}
