/*
 * Exercises the track tree and, for a show panel, the text-box list and pointer vector, all
 * through raw layout. Tracks carry a file name at 16 and a title at 48. They are walked with
 * EpEquality iterators from CopyEpEqFromIndex, the first track, up to CopyEpEqAtBase, the head.
 * InsertRangeWhere splices a copied range before a position, InsertRange leaves the tree holding
 * just the given range, and ClearEp empties it. The second test links a text-box node by hand,
 * then fills, copies and shifts pointer-vector slots and checks iterators, bounds and
 * container-base swapping.
 */
using System;
using Xunit;

public unsafe class ListTests
{
	static string FileAt(std.NodeTree.EpEquality* it)
	{
		// The file name sits 16 bytes into the value the iterator dereferences to.
		return TestSupport.Text((byte*)Module1.DereferenceIterator(it) + 16);
	}

	/// <summary>
	/// Walks from the first track up to the head and joins the file names in order.
	/// </summary>
	static string Files(std.NodeTree* list)
	{
		std.NodeTree.EpEquality it, end;
		Module1.CopyEpEqFromIndex(list, &it);
		Module1.CopyEpEqAtBase(list, &end);
		string files = "";
		for (; Module1.IteratorNotEqual(&it, &end); Module1.IncrementIterator(&it))
		{
			files += FileAt(&it);
		}
		return files;
	}

	[Fact]
	public void TrackListsCopyWalkAndClear()
	{
		var source = (std.NodeTree*)Module1.@new(28);
		var target = (std.NodeTree*)Module1.@new(28);
		TestSupport.NewTrackList(source);
		TestSupport.NewTrackList(target);
		TestSupport.AddTrack(source, "a", "title of the first track, long", 1);
		TestSupport.AddTrack(source, "b", "second", 2);
		TestSupport.AddTrack(target, "x", "x", 3);
		TestSupport.AddTrack(target, "y", "y", 4);
		std.NodeTree.EpEquality first, last, where;
		Module1.CopyEpEqFromIndex(source, &first);
		Module1.CopyEpEqAtBase(source, &last);
		Module1.CopyEpEqFromIndex(target, &where);
		// Inserting a and b before x gives a, b, x, y. where still points at x, so one step moves
		// it to y. The second insert then gives a, b, x, a, b, y: six tracks.
		Module1.InsertRangeWhere(target, where, first, last);
		Module1.IncrementIterator(&where);
		Module1.InsertRangeWhere(target, where, first, last);
		Assert.Equal("abxaby", Files(target));
		Assert.Equal(6u, Module1.GetTreeSize(target));
		Module1.CopyEpEqFromIndex(target, &where);
		// The first track is the copy of a, and its long title came through the insert.
		Assert.Equal("title of the first track, long", TestSupport.Text((byte*)Module1.DereferenceIterator(&where) + 48));

		std.NodeTree.TreeIterator end;
		Module1.MakeTreeEndIterator(target, &end);
		// One step from the end iterator lands on y, the last track.
		Module1.MoveTreeIteratorToNext(&end);
		Assert.Equal("y", FileAt((std.NodeTree.EpEquality*)&end));
		std.TreeCursor cursor, rend;
		std.NodeTree.TreeIterator begin;
		Module1.CopyEpEqFromIndex(target, (std.NodeTree.TreeIterator*)&begin);
		Module1.MakeTreeEndIterator(target, &end);
		// The cursor starts at the end and rend at the begin. ResetTreeCursor steps back before
		// each read, so the loop reads y first and stops after reading the first track, yielding
		// the order reversed.
		Module1.AssignTreeCursor(&cursor, end);
		Module1.AssignTreeCursor(&rend, begin);
		string backwards = "";
		while (Module1.TreeCursorNotEqual(&cursor, &rend))
		{
			Module1.ResetTreeCursor(&cursor);
			backwards += FileAt((std.NodeTree.EpEquality*)&cursor);
		}
		Assert.Equal("ybaxba", backwards);

		// Inserting source's range over the whole tree leaves only a and b.
		Module1.InsertRange(target, first, last);
		Assert.Equal("ab", Files(target));
		Module1.CopyEpEqFromIndex(target, &where);
		var a = Module1.DereferenceIterator(&where);
		Module1.IncrementIterator(&where);
		var b = Module1.DereferenceIterator(&where);
		// a first sorts before b. After the ints at offset 0 of b and offset 4 of a are
		// overwritten, it no longer does, so the ordering depends on those ints and not on the
		// file names.
		Assert.True(Module1.TrackLessThan(a, b));
		*(int*)((byte*)b) = 1;
		*(int*)((byte*)a + 4) = 9;
		Assert.False(Module1.TrackLessThan(a, b));
		// CopyTrackInfo copies b into a, including its file name and title.
		Module1.CopyTrackInfo(a, b);
		Assert.Equal("b", TestSupport.Text((byte*)a + 16));
		Assert.Equal("second", TestSupport.Text((byte*)a + 48));

		std.NodeTree.EpEquality head;
		Module1.CopyEpEqAtBase(target, &head);
		std.NodeTree.EpEquality other = first, atHead = head;
		// At the head, dereferencing throws, stepping throws, and comparing with an iterator from
		// the source tree throws.
		Assert.Throws<InvalidOperationException>(() => { var at = atHead; Module1.DereferenceIterator(&at); });
		Assert.Throws<InvalidOperationException>(() => { var at = atHead; Module1.IncrementIterator(&at); });
		Assert.Throws<InvalidOperationException>(() => { var at = atHead; var from = other; Module1.IteratorEqual(&at, &from); });

		Module1.ClearEp(target);
		Assert.True(Module1.TreeIsEmpty(target));
		Assert.Equal(0, *(int*)((byte*)target + 20));
	}

	/// <summary>
	/// A 44-byte text box: the text at 0, then left, top, right and bottom as ints 7 to 10.
	/// </summary>
	static cShow.cShowPanel.cTextDisplay.cTextBox* Box(string text, int left, int top, int right, int bottom)
	{
		int* box = (int*)Module1.@new(44);
		TestSupport.SetText(box, text);
		box[7] = left; box[8] = top; box[9] = right; box[10] = bottom;
		return (cShow.cShowPanel.cTextDisplay.cTextBox*)box;
	}

	[Fact]
	public void TextLayoutListsAndVectors()
	{
		var display = (cShow.cShowPanel.cTextDisplay*)Module1.@new(48);
		// The list lives 4 bytes into a 48-byte display, with its head node pointer at offset 20
		// and its size at 24.
		var list = (std.LinkedList*)((byte*)display + 4);
		TestSupport.NewTextBoxList(list);
		byte* head = (byte*)*(int*)((byte*)list + 20);
		byte* node = (byte*)Module1.AllocateListNodes(null, 1);
		Module1.ConstructTextBoxRange(null, (cShow.cShowPanel.cTextDisplay.cTextBox*)(node + 8), Box("first", 10, 10, 50, 50));
		// Merging takes the other box's text and the union of both rectangles. Left is min(10, 5)
		// = 5, top min(10, 20) = 10, right max(50, 40) = 50 and bottom max(50, 60) = 60.
		Module1.MergeTextBox((cShow.cShowPanel.cTextDisplay.cTextBox*)(node + 8), Box("merged text", 5, 20, 40, 60));
		*(int*)node = (int)head; *(int*)(node + 4) = (int)head;
		*(int*)head = (int)node; *(int*)(head + 4) = (int)node;
		*(int*)((byte*)list + 24) = 1;
		std.LinkedList.ListIterator it;
		std.ListIteratorRef end;
		Module1.FindFirstPair(list, &it);
		Module1.MakeListEndIterator(list, &end);
		int* box = (int*)Module1.GetListIteratorTextBox(&it);
		Assert.Equal("merged text", TestSupport.Text(box));
		Assert.Equal(new[] { 5, 10, 50, 60 }, new[] { box[7], box[8], box[9], box[10] });
		Module1.AdvanceListIteratorNode(&it);
		// With one node, one step reaches the end, and a further step throws.
		Assert.False(Module1.ListIteratorNotEqual(&it, (std.LinkedList.ListIterator*)&end));
		var atEnd = it;
		Assert.Throws<InvalidOperationException>(() => { var at = atEnd; Module1.AdvanceListIteratorNode(&at); });
		// The list is made again so that DeleteTextDisplay can destroy the whole display. The
		// allocator then hands the same 48-byte block back, which shows it was freed.
		Module1.ClearLinkedList(list);
		Assert.Equal(0u, Module1.GetSizeField(list));
		TestSupport.NewTextBoxList(list);
		Module1.DeleteTextDisplay(display, 1);
		Assert.Equal((nint)display, (nint)Module1.@new(48));

		var vector = (std.NativeVector*)Module1.@new(24);
		var other = (std.NativeVector*)Module1.@new(24);
		*(int*)vector = (int)Module1.AllocateAuxContainers(1, null);
		*(int*)other = (int)Module1.AllocateAuxContainers(1, null);
		// Each vector gets an auxiliary block that points back to it. This back pointer is what
		// the swap below exchanges.
		Module1.SetAuxContainer((std._Aux_cont*)*(int*)vector, (std._Container_base_aux*)vector);
		Module1.SetAuxContainer((std._Aux_cont*)*(int*)other, (std._Container_base_aux*)other);
		// Four pointer slots are reserved, with the storage start at offset 12. The end at 16 is
		// set by hand after the fills.
		Assert.True(Module1.ReserveVectorCapacity(vector, 4));
		var slots = (int*)*(int*)((byte*)vector + 12);
		cShow.cShowPanel.cTextDisplay* value = (cShow.cShowPanel.cTextDisplay*)0x1234;
		// Two slots are filled with 0x1234, and one slot with 0x5678 from where that fill ended.
		var filled = Module1.UninitializedFillVectorRange(vector, (cShow.cShowPanel.cTextDisplay**)slots, 2, &value);
		value = (cShow.cShowPanel.cTextDisplay*)0x5678;
		Module1.UninitializedFillVectorRange(vector, filled, 1, &value);
		*(int*)((byte*)vector + 16) = (int)(slots + 3);
		Assert.Equal(new[] { 0x1234, 0x1234, 0x5678 }, new[] { slots[0], slots[1], slots[2] });
		// Slot 2 is copied onto slot 0.
		Module1.CopyRangeToVectorStorage(vector, (cShow.cShowPanel.cTextDisplay**)(slots + 2), (cShow.cShowPanel.cTextDisplay**)(slots + 3), (cShow.cShowPanel.cTextDisplay**)slots);
		Assert.Equal(0x5678, slots[0]);
		slots[1] = 1; slots[2] = 2;
		// The ranges 0..1 and 1..2 overlap, yet slot 2 receives the old slot 1 (1), not the new
		// 0x5678. The source is effectively read before it is overwritten.
		Module1.CopyRangeForward((cShow.cShowPanel.cTextDisplay**)slots, (cShow.cShowPanel.cTextDisplay**)(slots + 2), (cShow.cShowPanel.cTextDisplay**)(slots + 1), default, default, default);
		Assert.Equal(new[] { 0x5678, 0x5678, 1 }, new[] { slots[0], slots[1], slots[2] });
		// Here the third pointer is the end of the target, so slots 1..2 move to 0..1, giving
		// 0x5678 and 1.
		Module1.CopyRangeBackward((cShow.cShowPanel.cTextDisplay**)(slots + 1), (cShow.cShowPanel.cTextDisplay**)(slots + 3), (cShow.cShowPanel.cTextDisplay**)(slots + 2), default, default, default);
		Assert.Equal(new[] { 0x5678, 1 }, new[] { slots[0], slots[1] });
		Assert.Equal(1, *(int*)Module1.GetVectorItemRef(vector, 1));
		// Index 3 is past the three used slots.
		Assert.Throws<InvalidOperationException>(() => Module1.GetVectorItemRef(vector, 3));

		std.VectorRangeIterator begin, last;
		Module1.FindSoBegin(vector, &begin);
		Module1.FindSoEnd(vector, &last);
		// Begin to end spans three slots. Advancing begin by 3 makes it equal end, and one more
		// step from end throws.
		Assert.Equal(3, Module1.VectorIteratorDifference((std.VectorIterator*)&last, (std.VectorIterator*)&begin));
		Module1.AdvanceVectorIteratorBy((std.VectorIterator*)&begin, 3);
		Assert.False(Module1.VectorIteratorNotEqual((std.VectorIterator*)&begin, (std.VectorIterator*)&last));
		var vectorEnd = last;
		Assert.Throws<InvalidOperationException>(() => { var at = vectorEnd; Module1.AdvanceVectorIteratorBy((std.VectorIterator*)&at, 1); });

		Module1.SwapContainerBases((std._Container_base_aux*)vector, (std._Container_base_aux*)other);
		// The auxiliary block that last refers to now names other.
		Assert.Equal((int)other, *(int*)*(int*)&last);
		Module1.ReleaseVectorStorage(vector);
		Assert.Equal(0u, Module1.GetVectorSize(vector));
		// 1073741824 = 2^30 pointers of 4 bytes would span 2^32 bytes, so the reservation throws.
		Assert.Throws<InvalidOperationException>(() => Module1.ReserveVectorCapacity(vector, 1073741824));
	}
}
