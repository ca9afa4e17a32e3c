internal partial class Module1
{
	/// <summary>
	/// Accepts and ignores both pointers; any pair compares as true.
	/// </summary>
	internal static unsafe bool AlwaysTrue(std.PairHolder* b, std.PairHolder* h)
	{
		return true;
	}

	/// <summary>
	/// Exchanges the pointers held at the two addresses through a temporary; the same-address check
	/// skips the work when both arguments name one slot.
	/// </summary>
	internal static unsafe void SwapNodePointers(std.MapRoot._Node** _Left, std.MapRoot._Node** _Right)
	{
		if (_Left != _Right)
		{
			std.MapRoot._Node* node = (std.MapRoot._Node*)(*(int*)_Left);
			*(int*)_Left = (int) (*(int*)_Right);
			*(int*)_Right = (int) node;
		}
	}

	/// <summary>
	/// Same three-step exchange as SwapNodePointers, for 32-bit unsigned values, skipped when both
	/// arguments point at one value.
	/// </summary>
	internal static unsafe void SwapUInts(uint* _Left, uint* _Right)
	{
		if (_Left != _Right)
		{
			uint num = (uint) (*(int*)_Left);
			*(int*)_Left = (int) (*(int*)_Right);
			*(int*)_Right = (int) num;
		}
	}

	/// <summary>
	/// Reinterprets both cursors and delegates, so the result depends entirely on IteratorEqual.
	/// </summary>
	internal static unsafe bool CompareKeys(std.TreeCursor* _Left, std.TreeCursor* _Right)
	{
		return IteratorEqual((std.NodeTree.EpEquality*) _Left, (std.NodeTree.EpEquality*) _Right);
	}

	/// <summary>
	/// A reader counts as active when its first byte is nonzero; InitializeReader clears that byte,
	/// so a freshly initialized reader reports false.
	/// </summary>
	internal static unsafe bool IsReaderActive(cXmlReader* b)
	{
		return *(byte*)b != 0;
	}

	/// <summary>
	/// Writer counterpart of IsReaderActive, with the same first-byte test.
	/// </summary>
	internal static unsafe bool IsWriterActive(cXmlWriter* b)
	{
		return *(byte*)b != 0;
	}

	internal static unsafe void ResetStreamBase(ATL.StreamBase* b)
	{
		ReleaseComPtr((ATL.SmartPointerBase*) b);
	}

	/// <summary>
	/// Returns -1, 0 or 1 from two comparisons instead of subtracting, so values far apart, such as
	/// int.MinValue against 1, still order correctly; 3 against 7 gives -1.
	/// </summary>
	internal static unsafe int CompareByOrdinal(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		// Ordering by the int at offset 184.
		int num = *(int*)((sbyte*)item1 + 184);
		int num2 = *(int*)((sbyte*)item2 + 184);
		return num < num2 ? -1 : (num > num2 ? 1 : 0);
	}

	/// <summary>
	/// Orders by the 64-bit value at offset 176, which StampHistoryItem fills from _time64, so
	/// earlier stamps sort first; equal stamps give 0.
	/// </summary>
	internal static unsafe int CompareByTimestamp(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		long num = *(long*)((sbyte*)item1 + 176);
		long num2 = *(long*)((sbyte*)item2 + 176);
		return num < num2 ? -1 : (num > num2 ? 1 : 0);
	}

	internal static unsafe int CompareByCount(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		// Ordering by the int at offset 168, the counter that StampHistoryItem increments.
		int num = *(int*)((sbyte*)item1 + 168);
		int num2 = *(int*)((sbyte*)item2 + 168);
		return num < num2 ? -1 : (num > num2 ? 1 : 0);
	}

	/// <summary>
	/// Orders by wcscmp over the values dcg yields for the holder at offset 28 in each item; the
	/// sign follows wcscmp and is not limited to -1, 0 or 1.
	/// </summary>
	internal static unsafe int CompareByName(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		return wcscmp(dcg((std.ElementHolder*) ((sbyte*)item1 + 28)), dcg((std.ElementHolder*) ((sbyte*)item2 + 28)));
	}

	/// <summary>
	/// Same as CompareByName, but on the holder at offset 56.
	/// </summary>
	internal static unsafe int CompareByPath(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		return wcscmp(dcg((std.ElementHolder*) ((sbyte*)item1 + 56)), dcg((std.ElementHolder*) ((sbyte*)item2 + 56)));
	}

	/// <summary>
	/// The holders at offset 112 decide first; the holders at 140 are consulted only when those
	/// compare equal, acting as a tie-breaker.
	/// </summary>
	internal static unsafe int CompareByTitleAndArtist(cShowHistory.cShowHistoryItem* item1, cShowHistory.cShowHistoryItem* item2)
	{
		int num = wcscmp(dcg((std.ElementHolder*) ((sbyte*)item1 + 112)), dcg((std.ElementHolder*) ((sbyte*)item2 + 112)));
		if (num == 0)
		{
			num = wcscmp(dcg((std.ElementHolder*) ((sbyte*)item1 + 140)), dcg((std.ElementHolder*) ((sbyte*)item2 + 140)));
		}
		return num;
	}

	/// <summary>
	/// Treats the history object itself as the list, so the list must sit at the object's start; a
	/// negative index becomes a huge unsigned position and fails the range check in GetElementAt.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* GetItemAt(cShowHistory* b, int index)
	{
		return GetElementAt((std.HistoryList*)b, (uint)index);
	}

	/// <summary>
	/// The writer's COM slot lives at offset 4, after the first byte that IsWriterActive tests.
	/// </summary>
	internal static unsafe void ResetWriterBuffer(cXmlWriter* b)
	{
		ResetStreamBase((ATL.StreamBase*) ((sbyte*)b + 4));
	}

	/// <summary>
	/// Works only because a file reader begins with a cXmlReader layout, so the cast lands on the
	/// reader part.
	/// </summary>
	internal static unsafe void CloseFileReader(cXmlFileReader* b)
	{
		ResetXmlReader((cXmlReader*)b);
	}

	/// <summary>
	/// Copies field by field: the six 28-byte holders at offsets 0 to 140 go through dcf, then the
	/// int at 168, the 64-bit value at 176 and the int at 184 are assigned directly. Six holders
	/// times 28 bytes is 168, exactly where the scalar fields begin. Returns the destination b.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* CopyHistoryItem(cShowHistory.cShowHistoryItem* b, cShowHistory.cShowHistoryItem* h)
	{
		dcf((std.ElementHolder*) b, (std.ElementHolder*) h);
		dcf((std.ElementHolder*) ((sbyte*)b + 28), (std.ElementHolder*) ((sbyte*)h + 28));
		dcf((std.ElementHolder*) ((sbyte*)b + 56), (std.ElementHolder*) ((sbyte*)h + 56));
		dcf((std.ElementHolder*) ((sbyte*)b + 84), (std.ElementHolder*) ((sbyte*)h + 84));
		dcf((std.ElementHolder*) ((sbyte*)b + 112), (std.ElementHolder*) ((sbyte*)h + 112));
		dcf((std.ElementHolder*) ((sbyte*)b + 140), (std.ElementHolder*) ((sbyte*)h + 140));
		*(int*)((sbyte*)b + 168) = *(int*)((sbyte*)h + 168);
		*(long*)((sbyte*)b + 176) = *(long*)((sbyte*)h + 176);
		*(int*)((sbyte*)b + 184) = *(int*)((sbyte*)h + 184);
		return b;
	}

	/// <summary>
	/// Adds one use to the int at 168 and writes the current time from _time64 into offset 176;
	/// CompareByCount and CompareByTimestamp sort on exactly these two fields.
	/// </summary>
	internal static unsafe void StampHistoryItem(cShowHistory.cShowHistoryItem* b)
	{
		*(int*)((sbyte*)b + 168) = *(int*)((sbyte*)b + 168) + 1;
		_time64((long*) ((sbyte*)b + 176));
	}

	/// <summary>
	/// Begin iterators take the list's pointer at offset 12, end iterators its pointer at 16; every
	/// overload binds the iterator to the list, and InitIteratorChecked rejects a pointer outside
	/// that span.
	/// </summary>
	internal static unsafe std.VectorIterator2* MakeBeginIterator(std.HistoryList* b, std.VectorIterator2* h)
	{
		InitIterator(h, (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 12)), (std._Container_base_aux*) b);
		return h;
	}

	internal static unsafe std.IteratorBase* MakeBeginIterator(std.HistoryList* b, std.IteratorBase* h)
	{
		InitIteratorChecked(h, (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 12)), (std._Container_base_aux*) b);
		return h;
	}

	internal static unsafe std.VectorIterator2* MakeEndIterator(std.HistoryList* b, std.VectorIterator2* h)
	{
		InitIterator(h, (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 16)), (std._Container_base_aux*) b);
		return h;
	}

	internal static unsafe std.IteratorBase* MakeEndIterator(std.HistoryList* b, std.IteratorBase* h)
	{
		InitIteratorChecked(h, (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 16)), (std._Container_base_aux*) b);
		return h;
	}

	/// <summary>
	/// Elements are 192 bytes apart, so position 2 resolves to the pointer at offset 12 plus 384;
	/// positions at or beyond GetHistoryCountFromRange are reported through
	/// _invalid_parameter_noinfo.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* GetElementAt(std.HistoryList* b, uint _Pos)
	{
		if (_Pos >= GetHistoryCountFromRange(b))
		{
			_invalid_parameter_noinfo();
		}
		return (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 12) + (int)(_Pos * 192u));
	}

	internal static unsafe cShowHistory.cShowHistoryItem* GetCurrentItem(std.VectorIterator2* b)
	{
		return DereferenceIterator((std.IteratorBase*)b);
	}

	internal static unsafe std.VectorIterator2* AdvanceIterator(std.VectorIterator2* b)
	{
		IncrementIterator((std.IteratorBase*)b);
		return b;
	}

	/// <summary>
	/// Requires a valid iterator whose pointer at offset 4 is below the container's pointer at
	/// offset 16, so an end iterator cannot be read; both comparisons are unsigned, as addresses
	/// are.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* DereferenceIterator(std.IteratorBase* b)
	{
		if (!IteratorIsValid((std._Iterator_base_aux*)b))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((sbyte*)b + 4)) >= (uint)(*(int*)((sbyte*)GetIteratorContainer((std._Iterator_base_aux*)b) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return (cShowHistory.cShowHistoryItem*)(*(int*)((sbyte*)b + 4));
	}

	/// <summary>
	/// Runs the same checks as DereferenceIterator before stepping 192 bytes, so an iterator may
	/// move onto the end position but not past it.
	/// </summary>
	internal static unsafe std.IteratorBase* IncrementIterator(std.IteratorBase* b)
	{
		if (!IteratorIsValid((std._Iterator_base_aux*)b))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((sbyte*)b + 4)) >= (uint)(*(int*)((sbyte*)GetIteratorContainer((std._Iterator_base_aux*)b) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((sbyte*)b + 4) = *(int*)((sbyte*)b + 4) + 192;
		return b;
	}

	internal static unsafe bool IsNotEqualIterator(std.IteratorBase* b, std.IteratorBase* _Right)
	{
		return !IsEqualIterator(b, _Right);
	}

	/// <summary>
	/// Counts 192-byte slots between the pointers at offsets 12 and 20, returning 0 when the first
	/// pointer is null; pointers 960 bytes apart give 5.
	/// </summary>
	internal static unsafe uint GetElementCount(std.HistoryList* b)
	{
		return (uint)((*(int*)((sbyte*)b + 12) == 0) ? 0 : ((*(int*)((sbyte*)b + 20) - *(int*)((sbyte*)b + 12)) / 192));
	}

	/// <summary>
	/// Returns the address just past the filled run, so 3 elements starting at _Ptr end at _Ptr +
	/// 576; the list's allocator at offset 8 is passed along.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* FillUninitialized(std.HistoryList* b, cShowHistory.cShowHistoryItem* _Ptr, uint _Count, cShowHistory.cShowHistoryItem* _Val)
	{
		czb(_Ptr, _Count, _Val, (std.AllocatorWrapper*)((sbyte*)b + 8));
		return (cShowHistory.cShowHistoryItem*)((sbyte*)_Ptr + (int)(_Count * 192u));
	}

	internal static unsafe std.VectorIterator2* InitIterator(std.VectorIterator2* b, cShowHistory.cShowHistoryItem* _Ptr, std._Container_base_aux* _Pvector)
	{
		InitIteratorChecked((std.IteratorBase*)b, _Ptr, _Pvector);
		return b;
	}

	/// <summary>
	/// The iterator is reset before it is bound, then stores the pointer at offset 4. The pointer
	/// must lie from the container's offset-12 pointer through its offset-16 pointer inclusive, so
	/// the end position is accepted; a null container is rejected.
	/// </summary>
	internal static unsafe std.IteratorBase* InitIteratorChecked(std.IteratorBase* b, cShowHistory.cShowHistoryItem* _Ptr, std._Container_base_aux* _Pvector)
	{
		ResetIteratorAdapter((std.IteratorAdapter*)b);
		if (_Pvector == null || (uint)(*(int*)((sbyte*)_Pvector + 12)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((sbyte*)_Pvector + 16))))
		{
			_invalid_parameter_noinfo();
		}
		BindIteratorToContainer((std._Iterator_base_aux*)b, _Pvector);
		*(int*)((sbyte*)b + 4) = (int)_Ptr;
		return b;
	}

	/// <summary>
	/// Both iterators must pass the validity and IteratorEquals checks before their raw pointers at
	/// offset 4 are compared.
	/// </summary>
	internal static unsafe bool IsEqualIterator(std.IteratorBase* b, std.IteratorBase* _Right)
	{
		if (!IteratorIsValid((std._Iterator_base_aux*)b) || !IteratorEquals((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((sbyte*)b + 4) == *(int*)((sbyte*)_Right + 4);
	}

	internal static unsafe std.IteratorAdapter* ResetIteratorAdapter(std.IteratorAdapter* b)
	{
		ResetIteratorCore((std.IteratorCore*) b);
		return b;
	}

	internal static unsafe std.IteratorCore* ResetIteratorCore(std.IteratorCore* b)
	{
		ResetIteratorBase((std._Iterator_base_aux*) b);
		return b;
	}

	/// <summary>
	/// Divides the byte difference by the 192-byte element size: b lying 576 bytes past _Right
	/// gives 3, and the reverse order gives -3.
	/// </summary>
	internal static unsafe int GetIteratorDistance(std.IteratorBase* b, std.IteratorBase* _Right)
	{
		if (!IteratorIsValid((std._Iterator_base_aux*)b) || !IteratorEquals((std._Iterator_base_aux*)b, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return (*(int*)((sbyte*)b + 4) - *(int*)((sbyte*)_Right + 4)) / 192;
	}

	internal static unsafe std.VectorIterator2* OffsetIterator(std.VectorIterator2* b, int _Off)
	{
		OffsetIteratorChecked((std.IteratorBase*)b, _Off);
		return b;
	}

	/// <summary>
	/// The target cur + _Off * 192 must stay between the container's pointers at offsets 12 and 16,
	/// both inclusive. From begin, an offset of -1 fails, and an offset equal to the number of
	/// elements lands exactly on end.
	/// </summary>
	internal static unsafe std.IteratorBase* OffsetIteratorChecked(std.IteratorBase* b, int _Off)
	{
		if (!IteratorIsValid((std._Iterator_base_aux*)b))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((sbyte*)b + 4) + _Off * 192) > (uint)(*(int*)((sbyte*)GetIteratorContainer((std._Iterator_base_aux*)b) + 16)) || (uint)(*(int*)((sbyte*)b + 4) + _Off * 192) < (uint)(*(int*)((sbyte*)GetIteratorContainer((std._Iterator_base_aux*)b) + 12)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((sbyte*)b + 4) = *(int*)((sbyte*)b + 4) + _Off * 192;
		return b;
	}

	internal static unsafe cShowHistory.cShowHistoryItem* UninitCopyRange(std.HistoryList* b, cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Ptr)
	{
		return czg(_First, _Last, _Ptr, (std.AllocatorWrapper*)((sbyte*)b + 8));
	}

	/// <summary>
	/// Selects the tag overload, which reads the pointer stored at _It.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* UnwrapIterator(cShowHistory.cShowHistoryItem** _It)
	{
		return UnwrapIterator(_It, default(std._Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Assigns *_Val into each element through CopyHistoryItem, stepping 192 bytes. _Last must be
	/// reachable from _First in whole steps, and an empty range writes nothing.
	/// </summary>
	internal static unsafe void FillRange(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Val)
	{
		while (_First != _Last)
		{
			CopyHistoryItem(_First, _Val);
			_First = (cShowHistory.cShowHistoryItem*)((sbyte*)_First + 192);
		}
	}

	/// <summary>
	/// Tag helpers hold no data: the arguments are ignored, and only the returned type matters for
	/// choosing overloads.
	/// </summary>
	internal static unsafe std.random_access_iterator_tag* GetRandomAccessTag(std.random_access_iterator_tag* b, cShowHistory.cShowHistoryItem** h, cShowHistory.cShowHistoryItem** i)
	{
		return b;
	}

	internal static unsafe std._Undefined_move_tag GetUndefinedMoveTag(cShowHistory.cShowHistoryItem** b)
	{
		return default(std._Undefined_move_tag);
	}

	internal static unsafe void ConstructElement(std.AllocatorWrapper* _Al, cShowHistory.cShowHistoryItem* _Ptr, cShowHistory.cShowHistoryItem* _Val)
	{
		czp(_Ptr, _Val);
	}

	internal static unsafe cShowHistory.cShowHistoryItem* MoveRangeAllocated(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Dest, std.AllocatorWrapper* _Al, std._Undefined_move_tag __param0, std._Range_checked_iterator_tag __param1)
	{
		return czg(_First, _Last, _Dest, _Al);
	}

	internal static unsafe cShowHistory.cShowHistoryItem* UnwrapIterator(cShowHistory.cShowHistoryItem** _It, std._Unchanged_checked_iterator_base_type_tag _Tag)
	{
		return (cShowHistory.cShowHistoryItem*)(*(int*) _It);
	}

	/// <summary>
	/// Copies last to first into the slots below _Dest and returns the lowest slot written, so two
	/// elements yield _Dest - 384. Working backward means a destination overlapping the source's
	/// upper end has each source element read before it is overwritten.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* MoveBackwardRange(cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, cShowHistory.cShowHistoryItem* _Dest, std.forward_iterator_tag __param0, std._Nonscalar_ptr_iterator_tag __param1, std._Range_checked_iterator_tag __param2)
	{
		while (_First != _Last)
		{
			_Last = (cShowHistory.cShowHistoryItem*)((sbyte*)_Last - 192);
			_Dest = (cShowHistory.cShowHistoryItem*)((sbyte*)_Dest - 192);
			CopyHistoryItem(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// The plugin pointer is stored in the streamer's first four bytes.
	/// </summary>
	internal static unsafe cShowStreamer* SetPlugin(cShowStreamer* a1, nAppMain.winampMediaLibraryPlugin* plugin)
	{
		*(int*)a1 = (int)plugin;
		return a1;
	}

	internal static unsafe int GetTextMetrics(HDC__* hdc, tagTEXTMETRICA* lptm)
	{
		return GetTextMetricsA(hdc, lptm);
	}

	/// <summary>
	/// Reads RECT as left, top, right, bottom and takes rcPaint at offset 8 of PAINTSTRUCT. This
	/// tests overlap, not containment, and touching edges count: rect {0,0,10,10} against rcPaint
	/// {10,5,20,20} returns true.
	/// </summary>
	internal static unsafe bool IsRectInside(tagPAINTSTRUCT* paintStruct, tagRECT* rect)
	{
		return *(int*)((sbyte*)rect + 12) >= *(int*)((sbyte*)paintStruct + 12) && *(int*)((sbyte*)rect + 4) <= *(int*)((sbyte*)paintStruct + 20) && *(int*)((sbyte*)rect + 8) >= *(int*)((sbyte*)paintStruct + 8) && *(int*)rect <= *(int*)((sbyte*)paintStruct + 16);
	}

	/// <summary>
	/// Rewrites a rectangle as origin plus size. Each difference is taken before its edge is
	/// zeroed, since zeroing first would lose the offset: {10,20,110,70} becomes {0,0,100,50}.
	/// </summary>
	internal static unsafe void ConvertRectToSize(tagRECT* rect)
	{
		*(int*)((sbyte*)rect + 12) = *(int*)((sbyte*)rect + 12) - *(int*)((sbyte*)rect + 4);
		*(int*)((sbyte*)rect + 4) = 0;
		*(int*)((sbyte*)rect + 8) = *(int*)((sbyte*)rect + 8) - *(int*)rect;
		*(int*)rect = 0;
	}

	/// <summary>
	/// Centers the child in the parent, keeping its width and height, with integer division
	/// truncating. With parent {0,0,200,100} and a child 50 wide and 21 high, the child spans left
	/// 75 to right 125 and top 39 to bottom 60. A child larger than the parent gets a negative
	/// offset and overhangs on both sides.
	/// </summary>
	internal static unsafe void CenterRectInParent(tagRECT* parentRect, tagRECT* childRect)
	{
		int num = *(int*)((sbyte*)parentRect + 12) - *(int*)((sbyte*)parentRect + 4);
		int num2 = *(int*)((sbyte*)parentRect + 8) - *(int*)parentRect;
		int num3 = *(int*)((sbyte*)childRect + 12) - *(int*)((sbyte*)childRect + 4);
		int num4 = *(int*)((sbyte*)childRect + 8) - *(int*)childRect;
		*(int*)((sbyte*)childRect + 4) = *(int*)((sbyte*)parentRect + 4);
		*(int*)((sbyte*)childRect + 4) = *(int*)((sbyte*)childRect + 4) + (num - num3) / 2;
		*(int*)((sbyte*)childRect + 12) = *(int*)((sbyte*)childRect + 4) + num3;
		*(int*)childRect = *(int*)parentRect;
		*(int*)childRect = *(int*)childRect + (num2 - num4) / 2;
		*(int*)((sbyte*)childRect + 8) = *(int*)childRect + num4;
	}

	internal static unsafe HBITMAP__* LoadBitmapResource(HINSTANCE__* appInstance, HDC__* hdc, int resourceId)
	{
		// The resource id is passed in the integer-resource form. Flag 8192 is
		// LR_CREATEDIBSECTION.
		HBITMAP__* ptr = (HBITMAP__*)LoadImageA(appInstance, (sbyte*)unchecked((ushort)resourceId), 0u, 0, 0, 8192u);
		HBITMAP__* ptr2;
		// If dac returns a bitmap, the loaded one is deleted and dac's result is returned;
		// otherwise the loaded bitmap itself goes back, so the caller owns whichever handle is
		// returned.
		if ((ptr2 = dac(hdc, ptr)) != null)
		{
			DeleteObject(ptr);
		}
		else
		{
			ptr2 = ptr;
		}
		return ptr2;
	}

	/// <summary>
	/// Chooses the W or A variant by IsWindowUnicode, so the call matches the window's character
	/// set; GetWindowLongAuto does the same for reads.
	/// </summary>
	internal static unsafe int SetWindowLongAuto(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		return IsWindowUnicode(hWnd) != 0 ? SetWindowLongW(hWnd, nIndex, dwNewLong) : SetWindowLongA(hWnd, nIndex, dwNewLong);
	}

	internal static unsafe int GetWindowLongAuto(HWND__* hWnd, int nIndex)
	{
		return IsWindowUnicode(hWnd) != 0 ? GetWindowLongW(hWnd, nIndex) : GetWindowLongA(hWnd, nIndex);
	}

	/// <summary>
	/// Clears the first byte that IsReaderActive tests, then zeroes the string slot at offset 4.
	/// </summary>
	internal static unsafe cXmlReader* InitializeReader(cXmlReader* b)
	{
		*(sbyte*)b = 0;
		ResetToNull((ATL.NullableString*) ((sbyte*)b + 4), 0);
		return b;
	}

	/// <summary>
	/// Zeroes the stored pointer through SetNullPointer, which writes 0 into the first four bytes.
	/// </summary>
	internal static unsafe ATL.NullableString* ResetToNull(ATL.NullableString* b, int nNull)
	{
		SetNullPointer((ATL.StringValue*) b, nNull);
		return b;
	}

	/// <summary>
	/// Only zeroes the slot, unlike ResetStreamBase, which passes it to ReleaseComPtr.
	/// </summary>
	internal static unsafe ATL.StreamBase* ClearStreamBase(ATL.StreamBase* b)
	{
		ClearPointer((ATL.ComWriterSlot*) b);
		return b;
	}

	internal static unsafe IXmlWriter** AsWriterPointer(ATL.ComWriterSlot* b)
	{
		return (IXmlWriter**)b;
	}

	/// <summary>
	/// Reads the raw pointer stored in the slot, whereas AsWriterPointer returns the slot's own
	/// address.
	/// </summary>
	internal static unsafe ATL.ComObjectRef* GetWriterHandle(ATL.ComWriterSlot* b)
	{
		return (ATL.ComObjectRef*) (*(int*)b);
	}

	internal static unsafe ATL.StringValue* SetNullPointer(ATL.StringValue* b, int nNull)
	{
		*(int*)b = 0;
		return b;
	}

	internal static unsafe ATL.ComWriterSlot* ClearPointer(ATL.ComWriterSlot* b)
	{
		*(int*)b = 0;
		return b;
	}
}
