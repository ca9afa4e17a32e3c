internal partial class Module1 {
    /// <summary>
    /// Empties the history buffer in place. Offset 12 holds the first item, 16 the end of the used
    /// items and 20 the end of the reserved block. The items in [first, used end) are destroyed
    /// first, and only then is the block freed. The block's item count is (reserved end - first) /
    /// 192, so a block reserved for 10 items spans 1920 bytes and gives 10. A null first pointer
    /// means nothing was ever allocated, so both steps are skipped.
    /// </summary>
    internal unsafe static void ClearBuffer (std.HistoryList* self) {
        uint num = (uint)(*(int*)((long)self + 12));
        if (num != 0) {
            Module1.DestroyRange (self, (cShowHistory.cShowHistoryItem*)num, (cShowHistory.cShowHistoryItem*)(*(int*)((long)self + 16)));
            // First is read again here instead of reusing the earlier value, so the pointer passed
            // to FreeBlock is whatever the field holds after the destroy pass.
            num = (uint)(*(int*)((long)self + 12));
            Module1.FreeBlock ((std.AllocatorWrapper*)((long)self + 8), (cShowHistory.cShowHistoryItem*)num, (uint)((*(int*)((long)self + 20) - (int)num) / 192));
        }
        *(int*)((long)self + 12) = (int)((long)0);
        *(int*)((long)self + 16) = (int)((long)0);
        *(int*)((long)self + 20) = (int)((long)0);
    }
    /// <summary>
    /// The allocator carries no state, so initialising it only hands back the same pointer.
    /// </summary>
    internal unsafe static std.AllocatorWrapper* InitAllocator (std.AllocatorWrapper* self) {
        return self;
    }
    /// <summary>
    /// Copying one stateless allocator into another has nothing to transfer, so self is returned
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.AllocatorWrapper* AssignAllocator (std.AllocatorWrapper* self, std.AllocatorWrapper* other) {
        return self;
    }
    /// <summary>
    /// The count is ignored; the whole block goes back through a single delete.
    /// </summary>
    internal unsafe static void FreeContainer (std.NodeRebindAllocator* self, std._Aux_cont* _Ptr, uint count) {
        Module1.delete ((void*)_Ptr);
    }
    /// <summary>
    /// A node's next link is stored at offset 0, so the node address itself serves as the slot
    /// address.
    /// </summary>
    internal unsafe static std.MapRoot._Node** NextLink (std.MapRoot._Node* _Pnode) {
        return (std.MapRoot._Node**)_Pnode;
    }
    /// <summary>
    /// The previous link sits 4 bytes after the next link.
    /// </summary>
    internal unsafe static std.MapRoot._Node** PrevLink (std.MapRoot._Node* _Pnode) {
        return (std.MapRoot._Node**)((long)_Pnode + (long)4);
    }
    /// <summary>
    /// Removes every element from the circular list whose sentinel head is stored at offset 20,
    /// with the size at 24. The first real node is saved before the head is relinked to itself in
    /// both directions and the size is zeroed. The saved chain is then walked until it returns to
    /// the head. Each node's next pointer is read before the node is freed, because freeing it
    /// would make that pointer unreadable. On an empty list the saved node is the head itself, so
    /// the loop never runs.
    /// </summary>
    internal unsafe static void ClearList (std.NodeTree* self) {
        int num = *(int*)((long)self + 20);
        std.MapRoot._Node** node = Module1.NextLink ((std.MapRoot._Node*)num);
        std.MapRoot._Node* node2 = (std.MapRoot._Node*)(*(int*)node);
        *(int*)node = num;
        int num2 = *(int*)((long)self + 20);
        *(int*)Module1.PrevLink ((std.MapRoot._Node*)num2) = num2;
        *(int*)((long)self + 24) = (int)((long)0);
        if (!(node2 == (void*)(*(int*)((long)self + 20)))) {
            std.NodeTree* ptr = (std.NodeTree*)((long)self + 8);
            do {
                std.MapRoot._Node* next = (std.MapRoot._Node*)(*(int*)Module1.NextLink (node2));
                // The stored track is torn down first, without releasing memory; FreeNode then
                // releases the node's storage.
                Module1.FreeNodeAlloc ((std.NodeRebindBase*)ptr, node2);
                Module1.FreeNode ((std.NodeRebindBase*)ptr, node2, 1u);
                node2 = next;
            } while (node2 != (void*)(*(int*)((long)self + 20)));
        }
    }
    /// <summary>
    /// The count is ignored; each node is released with a single delete.
    /// </summary>
    internal unsafe static void FreeNode (std.NodeRebindBase* self, std.MapRoot._Node* _Ptr, uint count) {
        Module1.delete ((void*)_Ptr);
    }
    /// <summary>
    /// Link slots hold plain pointers, so there is nothing to destroy.
    /// </summary>
    internal unsafe static void NoOpDestroyNodes (std.NodeRebindRef* self, std.MapRoot._Node** _Ptr) {
    }
    /// <summary>
    /// The limit comes from the allocator stored 8 bytes into the container, not from the current
    /// contents.
    /// </summary>
    internal unsafe static uint GetMaxSize (std.HistoryList* self) {
        return Module1.GetAllocatorMaxCount ((std.AllocatorWrapper*)((long)self + 8));
    }
    /// <summary>
    /// Forwards the range together with the container's allocator at offset 8, so each item is
    /// destroyed without its storage being released.
    /// </summary>
    internal unsafe static void DestroyRange (std.HistoryList* self, cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last) {
        Module1.DestroyItems (_First, _Last, (std.AllocatorWrapper*)((long)self + 8));
    }
    internal unsafe static void FreeBlock (std.AllocatorWrapper* self, cShowHistory.cShowHistoryItem* _Ptr, uint count) {
        Module1.delete ((void*)_Ptr);
    }
    /// <summary>
    /// A null hint is passed, so placement of the new block is left to AllocateHistoryItems.
    /// </summary>
    internal unsafe static cShowHistory.cShowHistoryItem* AllocateBlock (std.AllocatorWrapper* self, uint _Count) {
        return Module1.AllocateHistoryItems (_Count, null);
    }
    /// <summary>
    /// Stores the node at offset 4 and then registers the iterator with its owning list. A null
    /// list is reported through _invalid_parameter_noinfo.
    /// </summary>
    internal unsafe static std.NodeTree.EpEquality* InitIterator (std.NodeTree.EpEquality* self, std.MapRoot._Node* _Pnode, std.NodeTree* _Plist) {
        Module1.InitIteratorBase ((std.IteratorBaseWrapper*)self);
        *(int*)((long)self + 4) = (int)_Pnode;
        if (_Plist == null) {
            Module1._invalid_parameter_noinfo ();
        }
        Module1.BindIteratorToContainer ((std._Iterator_base_aux*)self, (std._Container_base_aux*)_Plist);
        return self;
    }
    /// <summary>
    /// Initialisation passes down through the wrapper layers to ResetIteratorBase, which resets the
    /// link to any container.
    /// </summary>
    internal unsafe static std.IteratorBaseWrapper* InitIteratorBase (std.IteratorBaseWrapper* self) {
        Module1.InitIteratorAux ((std.IteratorAuxWrapper*)self);
        return self;
    }
    internal unsafe static std.IteratorAuxWrapper* InitIteratorAux (std.IteratorAuxWrapper* self) {
        Module1.ResetIteratorBase ((std._Iterator_base_aux*)self);
        return self;
    }
    internal unsafe static std._Aux_cont* AllocateNodes (std.NodeRebindAllocator* self, uint _Count) {
        return Module1.AllocateAuxContainers (_Count, null);
    }
    /// <summary>
    /// Runs only the destructor of the node's value; the memory itself is still live afterwards.
    /// </summary>
    internal unsafe static void FreeNodeAlloc (std.NodeRebindBase* self, std.MapRoot._Node* _Ptr) {
        Module1.DestroyNode (_Ptr);
    }
    /// <summary>
    /// A fixed limit that does not depend on the allocator's state.
    /// </summary>
    internal unsafe static uint GetAllocatorMaxCount (std.AllocatorWrapper* self) {
        return 22369621u;
    }
    /// <summary>
    /// A default input_iterator_tag selects the overload of AssignRangeTagged that takes one.
    /// </summary>
    internal unsafe static void InsertRange (std.NodeTree* self, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last) {
        std.input_iterator_tag input_iterator_tag = default(std.input_iterator_tag);
        Module1.AssignRangeTagged (self, _First, _Last, input_iterator_tag);
    }
    internal unsafe static void NoOpNodeRef (std.MapRoot._Node** _Ptr) {
    }
    internal unsafe static std.NodeRebindAllocator* GetSelf (std.NodeRebindAllocator* self, std.AllocatorWrapper* other) {
        return self;
    }
    /// <summary>
    /// Flags 0 means the value is destroyed but the node's memory is kept, for callers that free it
    /// separately.
    /// </summary>
    internal unsafe static void DestroyNode (std.MapRoot._Node* _Ptr) {
        Module1.DeleteNode (_Ptr, 0u);
    }
    /// <summary>
    /// Bit 0 of flags decides whether the memory is also released. The same pointer is returned
    /// either way, so callers can chain the call.
    /// </summary>
    internal unsafe static void* DeleteNode (std.MapRoot._Node* self, uint flags) {
        Module1.DestroyNodeValue (self);
        if ((flags & 1u) != 0u) {
            Module1.delete ((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// The track payload starts at offset 8, right after the next and prev links.
    /// </summary>
    internal unsafe static void DestroyNodeValue (std.MapRoot._Node* self) {
        Module1.DestroyTrack ((cShow.tTrack*)((long)self + 8));
    }
    internal unsafe static std.bidirectional_iterator_tag* ToBidirectionalTag (std.bidirectional_iterator_tag* self, std.NodeTree.EpEquality* iterator) {
        return self;
    }
    /// <summary>
    /// The returned tag is empty; it only serves to pick the overload of DestroyItems that takes
    /// one.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag MakeIteratorTag (cShowHistory.cShowHistoryItem** first, cShowHistory.cShowHistoryItem** last) {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }
    /// <summary>
    /// Items are laid out 192 bytes apart, so the loop steps by 192 until it reaches _Last. An
    /// empty range does nothing. _Last must be exactly reachable from _First in steps of 192, or
    /// the loop never stops.
    /// </summary>
    internal unsafe static void DestroyItems (cShowHistory.cShowHistoryItem* _First, cShowHistory.cShowHistoryItem* _Last, std.AllocatorWrapper* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        if (_First != _Last) {
            do {
                Module1.DestroyItem (_Al, _First);
                _First = (cShowHistory.cShowHistoryItem*)((long)_First + (long)192);
            } while (_First != _Last);
        }
    }
    /// <summary>
    /// The first element is the head's next node. On an empty list that is the head itself, so the
    /// returned iterator equals the end position.
    /// </summary>
    internal unsafe static std.NodeTree.TreeIterator* CopyEpEqFromIndex (std.NodeTree* self, std.NodeTree.TreeIterator* result) {
        Module1.MakeIterator (result, (std.MapRoot._Node*)(*(int*)Module1.NextLink ((std.MapRoot._Node*)(*(int*)((long)self + 20)))), self);
        return result;
    }
    internal unsafe static void DestroyItem (std.AllocatorWrapper* self, cShowHistory.cShowHistoryItem* _Ptr) {
        Module1.DestroyHistoryItem (_Ptr);
    }
    internal unsafe static std.NodeTree.TreeIterator* MakeIterator (std.NodeTree.TreeIterator* self, std.MapRoot._Node* _Pnode, std.NodeTree* _Plist) {
        Module1.InitIterator ((std.NodeTree.EpEquality*)self, _Pnode, _Plist);
        return self;
    }
    internal unsafe static void InsertRangeWhere (std.NodeTree* self, std.NodeTree.EpEquality _Where, std.NodeTree.EpEquality _First, std.NodeTree.EpEquality _Last) {
        std.forward_iterator_tag forward_iterator_tag = default(std.forward_iterator_tag);
        Module1.InsertRangeTagged (self, _Where, _First, _Last, forward_iterator_tag);
    }
    internal unsafe static void DestroyHistoryItem (cShowHistory.cShowHistoryItem* _Ptr) {
        Module1.DeleteHistoryItem (_Ptr, 0u);
    }
    /// <summary>
    /// Releases the item's members, then frees the item only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeleteHistoryItem (cShowHistory.cShowHistoryItem* self, uint flags) {
        Module1.ReleaseHistoryItem (self);
        if ((flags & 1u) != 0u) {
            Module1.delete ((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Refuses an iterator that is no longer valid or that sits on the sentinel head, because the
    /// head carries no track. Otherwise it returns the payload at offset 8 of the current node.
    /// </summary>
    internal unsafe static cShow.tTrack* DereferenceIterator (std.NodeTree.EpEquality* self) {
        bool flag = Module1.IteratorIsValid ((std._Iterator_base_aux*)self);
        if (!flag) {
            Module1._invalid_parameter_noinfo ();
        }
        void* node = (void*)(*(int*)((long)self + 4));
        std._Container_base_aux* container = Module1.GetIteratorContainer ((std._Iterator_base_aux*)self);
        if (node == (void*)(*(int*)((long)container + (long)20))) {
            Module1._invalid_parameter_noinfo ();
        }
        return Module1.GetNodeValue ((std.MapRoot._Node*)(*(int*)((long)self + 4)));
    }
    /// <summary>
    /// The same checks as dereferencing are made before stepping to the next link, so advancing
    /// past the last element is allowed but advancing from end is reported.
    /// </summary>
    internal unsafe static std.NodeTree.EpEquality* IncrementIterator (std.NodeTree.EpEquality* self) {
        bool flag = Module1.IteratorIsValid ((std._Iterator_base_aux*)self);
        if (!flag) {
            Module1._invalid_parameter_noinfo ();
        }
        void* node = (void*)(*(int*)((long)self + 4));
        std._Container_base_aux* container = Module1.GetIteratorContainer ((std._Iterator_base_aux*)self);
        if (node == (void*)(*(int*)((long)container + (long)20))) {
            Module1._invalid_parameter_noinfo ();
        }
        *(int*)((long)self + 4) = *(int*)Module1.NextLink ((std.MapRoot._Node*)(*(int*)((long)self + 4)));
        return self;
    }
    /// <summary>
    /// Steps back first and checks afterwards. Decrementing from end onto the last element
    /// therefore passes, while decrementing from the first element lands on the head and is
    /// reported.
    /// </summary>
    internal unsafe static std.NodeTree.EpEquality* DecrementIterator (std.NodeTree.EpEquality* self) {
        bool flag = Module1.IteratorIsValid ((std._Iterator_base_aux*)self);
        if (!flag) {
            Module1._invalid_parameter_noinfo ();
        }
        *(int*)((long)self + 4) = *(int*)Module1.PrevLink ((std.MapRoot._Node*)(*(int*)((long)self + 4)));
        void* node = (void*)(*(int*)((long)self + 4));
        std._Container_base_aux* container = Module1.GetIteratorContainer ((std._Iterator_base_aux*)self);
        if (node == (void*)(*(int*)((long)container + (long)20))) {
            Module1._invalid_parameter_noinfo ();
        }
        return self;
    }
    /// <summary>
    /// Simply negates IteratorEqual, so it makes the same validity checks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEqual (std.NodeTree.EpEquality* self, std.NodeTree.EpEquality* _Right) {
        return !Module1.IteratorEqual (self, _Right);
    }
    /// <summary>
    /// The node address plus 8 is where the track payload begins.
    /// </summary>
    internal unsafe static cShow.tTrack* GetNodeValue (std.MapRoot._Node* _Pnode) {
        return (cShow.tTrack*)((long)_Pnode + 8);
    }
    /// <summary>
    /// Reports an invalid parameter if self is invalid or if IteratorEquals rejects the pair. The
    /// answer itself comes from comparing the node pointers at offset 4 of each iterator.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IteratorEqual (std.NodeTree.EpEquality* self, std.NodeTree.EpEquality* _Right) {
        bool flag = Module1.IteratorIsValid ((std._Iterator_base_aux*)self);
        if (!flag || !Module1.IteratorEquals ((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right)) {
            Module1._invalid_parameter_noinfo ();
        }
        return *(int*)((long)self + 4) == *(int*)((long)_Right + 4);
    }
    internal unsafe static std.MapRoot._Node* GetIteratorNode (std.NodeTree.EpEquality* self) {
        return (std.MapRoot._Node*)(*(int*)((long)self + 4));
    }
    /// <summary>
    /// Returns the fixed limit from GetMaxNodeCount via the holder at offset 16, not the element
    /// count kept at offset 24.
    /// </summary>
    internal unsafe static uint GetListSize (std.NodeTree* self) {
        return Module1.GetMaxNodeCount ((std.PairHolder*)((long)self + 16));
    }
    internal unsafe static void InsertTrack (std.PairHolder* self, cShow.tTrack* _Ptr, cShow.tTrack* _Val) {
        Module1.InsertTrackValue (_Ptr, _Val);
    }
    internal unsafe static std.MapRoot._Node* AllocateNode (std.NodeRebindBase* self, uint _Count) {
        return Module1.AllocateNodeArray (_Count, null);
    }
    internal unsafe static void AssignNodePointer (std.NodeRebindRef* self, std.MapRoot._Node** _Ptr, std.MapRoot._Node** _Val) {
        Module1.AssignNodeValue (_Ptr, _Val);
    }
    internal unsafe static uint GetMaxNodeCount (std.PairHolder* self) {
        return 56512727u;
    }
    /// <summary>
    /// Builds a copy of _Val in place at _Ptr, 76 bytes in size. The flag is set only once
    /// CopyTrack has returned or the placement result was null. If CopyTrack throws, the finally
    /// block releases the placement storage through the two-argument delete. A null placement
    /// result skips the copy.
    /// </summary>
    internal unsafe static void InsertTrackValue (cShow.tTrack* _Ptr, cShow.tTrack* _Val) {
        void* source = (void*)_Ptr;
        cShow.tTrack* _Newptr = (cShow.tTrack*)Module1.AllocateAt (76u, (void*)_Ptr);
        bool flag = false;
        try {
            if (_Newptr == null) {
                flag = true;
            } else {
                Module1.CopyTrack (_Newptr, _Val);
                flag = true;
            }
        } finally {
            if (!flag) {
                Module1.delete ((void*)_Newptr, source);
            }
        }
    }
    /// <summary>
    /// Placement-constructs a single 4-byte pointer slot at _Ptr and copies _Val's pointer into it.
    /// Nothing is written if placement yields null.
    /// </summary>
    internal unsafe static void AssignNodeValue (std.MapRoot._Node** _Ptr, std.MapRoot._Node** _Val) {
        std.MapRoot._Node** node = (std.MapRoot._Node**)Module1.AllocateAt (4u, (void*)_Ptr);
        if (node != null) {
            *(int*)node = *(int*)_Val;
        }
    }
    /// <summary>
    /// Exactly one HRESULT value is mapped to an MFC memory exception; every other value becomes an
    /// OLE exception. The shown callers pass only failing codes, since no sign check is made here.
    /// </summary>
    internal static void ThrowIfFailed (int hr) {
        if (hr == -2147024882) {
            Module1.AfxThrowMemoryException ();
            return;
        }
        Module1.AfxThrowOleException (hr);
    }
    /// <summary>
    /// Hands the raw interface pointer held by lp to AssignInterfacePtr, which performs the
    /// reference handling for the assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.TypedComPtr* AssignFromPointer (ATL.TypedComPtr* self, ATL.TypedComPtr* lp) {
        Module1.AssignInterfacePtr ((ATL.TypedComPtrBase*)self, *(int*)lp);
        return self;
    }
    /// <summary>
    /// Reads the IUnknown pointer from lp and assigns it through the smart-pointer base.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.UnknownComPtr* AssignFromLp (ATL.UnknownComPtr* self, ATL.UnknownComPtr* lp) {
        Module1.AssignSmartPointer ((ATL.SmartPointer*)self, (IUnknown*)(*(int*)lp));
        return self;
    }
    internal unsafe static void ReleaseSmartPointer (ATL.SmartPointer* self) {
        Module1.ReleaseComPtr ((ATL.SmartPointerBase*)self);
    }
    /// <summary>
    /// Stores a fresh copy of src's string. If src held a string but the copy came back null, the
    /// allocation failed, and this is raised as the memory-failure HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.CComBSTR* CopyBstr (ATL.CComBSTR* self, ATL.CComBSTR* src) {
        *(int*)self = (int)Module1.AllocBstrCopy (src);
        if (!Module1.IsBstrNull (src) && Module1.IsBstrNull (self)) {
            Module1.ThrowIfFailed (-2147024882);
        }
        return self;
    }
    /// <summary>
    /// A null BSTR copies to null. Otherwise the copy is made with the byte length from
    /// SysStringByteLen, so the copy keeps the exact length, including embedded nulls.
    /// </summary>
    internal unsafe static char* AllocBstrCopy (ATL.CComBSTR* self) {
        char* result;
        if (Module1.IsBstrNull (self)) {
            result = null;
        } else if (*(int*)self == 0) {
            result = Module1.SysAllocStringByteLen (null, 0u);
        } else {
            result = Module1.SysAllocStringByteLen ((sbyte*)(*(int*)self), Module1.SysStringByteLen ((char*)(*(int*)self)));
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsBstrNull (ATL.CComBSTR* self) {
        int num;
        if (*(int*)self == 0) {
            num = 1;
        } else {
            num = 0;
        }
        return num != 0;
    }
    /// <summary>
    /// Setting the type field to 0 first gives VariantCopy a valid empty destination, since
    /// VariantCopy clears the destination before copying.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.CComVariant* CopyVariant (ATL.CComVariant* self, ATL.CComVariant* varSrc) {
        *(short*)((long)self) = 0;
        Module1.CopyVariantChecked (self, (tagVARIANT*)varSrc);
        return self;
    }
    internal unsafe static int CopyVariantRaw (ATL.CComVariant* self, tagVARIANT* pSrc) {
        int result = Module1.VariantCopy ((tagVARIANT*)self, pSrc);
        return result;
    }
    /// <summary>
    /// On a negative HRESULT the variant is set to type 10, the failing code is stored at offset 8,
    /// and then the error is thrown, so the destination never holds a half-copied value.
    /// </summary>
    internal unsafe static void CopyVariantChecked (ATL.CComVariant* self, tagVARIANT* pSrc) {
        int num = Module1.CopyVariantRaw (self, pSrc);
        if (num < 0) {
            *(short*)((long)self) = (short)10;
            *(int*)((long)self + (long)8) = (int)num;
            Module1.ThrowIfFailed (num);
        }
    }
    /// <summary>
    /// The span is a single 64-bit value, copied in one move.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.CFileTimeSpan* CopyTimeSpan (ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span) {
        *(long*)self = *(long*)span;
        return self;
    }
    /// <summary>
    /// Always reports success with 0.
    /// </summary>
    internal static int _AfxInitManaged () {
        int result = 0;
        return result;
    }
    /// <summary>
    /// The CObject hooks here either return self or do nothing; they carry no state of their own.
    /// </summary>
    internal unsafe static CObject* GetObjectSelf (CObject* self) {
        return self;
    }
    internal unsafe static void ResetObject (CObject* self) {
    }
    internal unsafe static void SerializeObject (CObject* self, CArchive* ar) {
    }
    internal unsafe static void FreeRawPointer (void* p) {
        Module1.delete (p);
    }
    internal unsafe static void FinalizeObject (CObject* self) {
    }
    internal unsafe static void DumpObject (CObject* self, CDumpContext* dc) {
    }
    /// <summary>
    /// Only the member at offset 20 is initialised; nothing is copied from arSrc.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static CArchive* CopyArchive (CArchive* self, CArchive* arSrc) {
        Module1.InitArchiveMember ((ATL.ArchiveMember*)((long)self + 20));
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static CDumpContext* CopyDumpContext (CDumpContext* self, CDumpContext* dcSrc) {
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetTrueFlag () {
        return true;
    }
    internal unsafe static ATL.SmartPointer* AssignSmartPointer (ATL.SmartPointer* self, IUnknown* lp) {
        Module1.AssignUnknownPtr ((ATL.SmartPointerBase*)self, lp);
        return self;
    }
    /// <summary>
    /// Passes the call straight to the ANSI DrawTextA and returns its result.
    /// </summary>
    internal unsafe static int DrawText (HDC__* hdc, sbyte* lpchText, int cchText, tagRECT* lprc, uint format) {
        int result = (int)Module1.DrawTextA (hdc, lpchText, cchText, lprc, format);
        return result;
    }
    /// <summary>
    /// Returns the stored static value as is.
    /// </summary>
    internal static nConfig.eBitrate GetBitrate () {
        return Module1.bca;
    }
    /// <summary>
    /// These getters each return their static flag unchanged; only bbz has a setter in this part of
    /// the class.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbz () {
        return Module1.bbz;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBby () {
        return Module1.bby;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbx () {
        return Module1.bbx;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbw () {
        return Module1.bbw;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbv () {
        return Module1.bbv;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbu () {
        return Module1.bbu;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetFlagBbt () {
        return Module1.bbt;
    }
    /// <summary>
    /// The bool is stored as the integer 1 or 0 through WritePrivateProfileInt.
    /// </summary>
    internal unsafe static int WritePrivateProfileBool (sbyte* lpAppName, sbyte* lpKeyName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value, sbyte* lpFileName) {
        int num;
        if (value) {
            num = 1;
        } else {
            num = 0;
        }
        int result = Module1.WritePrivateProfileInt (lpAppName, lpKeyName, num, lpFileName);
        return result;
    }
    /// <summary>
    /// The default is passed as 1 or 0, and only a stored value of exactly 1 reads back as true. A
    /// profile entry of 2 or -1 therefore returns false, while a missing entry falls back to the
    /// default.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ReadPrivateProfileBool (sbyte* lpAppName, sbyte* lpKeyName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bDefault, sbyte* lpFileName) {
        int num;
        if (bDefault) {
            num = 1;
        } else {
            num = 0;
        }
        int num2 = (int)Module1.GetPrivateProfileIntA (lpAppName, lpKeyName, num, lpFileName);
        int num3;
        if (num2 == 1) {
            num3 = 1;
        } else {
            num3 = 0;
        }
        return num3 != 0;
    }
    /// <summary>
    /// OnConfigChanged fires only on a real change, so setting the same value twice notifies once.
    /// </summary>
    internal static void SetFlagBbz ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool @set) {
        if (Module1.bbz != @set) {
            Module1.bbz = @set;
            Module1.OnConfigChanged ();
        }
    }
    /// <summary>
    /// The value is widened to double for fabs and narrowed back; the magnitude is unchanged.
    /// </summary>
    internal static float fabsf (float _X) {
        return (float)Module1.fabs ((double)_X);
    }
    internal static float AbsFloat (float _X) {
        float result = Module1.fabsf (_X);
        return result;
    }
    /// <summary>
    /// Any window already stored at offset 4 is destroyed before the new handle replaces it.
    /// Passing null therefore tears down the current window and leaves the slot empty.
    /// </summary>
    internal unsafe static void SetWindowHandle (cDisplayPanel* self, HWND__* hwnd) {
        if (*(int*)((long)self + 4) != 0) {
            Module1.DestroyWindow ((HWND__*)(*(int*)((long)self + 4)));
        }
        *(int*)((long)self + 4) = (int)hwnd;
    }
    /// <summary>
    /// The value is stored, then clamped to [-1, 1], so 1.5 becomes 1 and -3 becomes -1. A NaN
    /// fails both comparisons and is kept as is. ApplyVolume always sees the stored value.
    /// </summary>
    internal unsafe static void SetVolume (cDisplayPanel* self, float @set) {
        *(float*)((long)self + 8) = @set;
        if ((double)(*(float*)((long)self + 8)) < -1.0) {
            *(float*)((long)self + 8) = -1f;
        } else if ((double)(*(float*)((long)self + 8)) > 1.0) {
            *(float*)((long)self + 8) = 1f;
        }
        Module1.ApplyVolume (self);
    }
    /// <summary>
    /// Returns 0 for every message without doing any work.
    /// </summary>
    internal unsafe static int DefaultWndProc (HWND__* hwnd, uint msg, uint wParam, int lParam) {
        int result = 0;
        return result;
    }
    internal unsafe static tImageData* InitImageData (tImageData* self, void* data, int datalen) {
        Module1.LoadImageData (self, data, datalen);
        return self;
    }
    internal unsafe static void FreeImageData (tImageData* imageData) {
        Module1.ReleaseImageData (imageData);
    }
    internal unsafe static void ResetImageData2 (tImageData* self) {
        Module1.ReleaseImageData (self);
        Module1.ReleaseImageData (self);
        Module1.ReleaseImageData (self);
    }
    /// <summary>
    /// Only the pointer is recorded at offset 4; the panel's lifetime is not managed here.
    /// </summary>
    internal unsafe static void SetOwnerPanel (cPanelableItem* self, cDisplayPanel* panel) {
        *(int*)((long)self + 4) = (int)panel;
    }
    internal unsafe static void ReleaseInfoPanel (cInfoItem.cInfoDisplayPanel* self) {
        Module1.ReleaseDisplayPanel ((cDisplayPanel*)self);
    }
    /// <summary>
    /// For message 272, lParam is read as a MessageInfoStruct holding two string blocks, at offsets
    /// 0 and 28. Their text goes into dialog items 1003 and 1004. Every message, including that
    /// one, then falls through to DefaultWndProc, which returns 0.
    /// </summary>
    internal unsafe static int InfoDialogProc (HWND__* hwnd, uint msg, uint wParam, int lParam) {
        if (msg == 272u) {
            cInfoItem.cInfoDisplayPanel.MessageInfoStruct* ptr = (cInfoItem.cInfoDisplayPanel.MessageInfoStruct*)lParam;
            Module1.SetDlgItemTextA (hwnd, 1003, Module1.dbv ((std.CopyableBlock*)ptr));
            Module1.SetDlgItemTextA (hwnd, 1004, Module1.dbv ((std.CopyableBlock*)((long)ptr + 28)));
        }
        int result = Module1.DefaultWndProc (hwnd, msg, wParam, lParam);
        return result;
    }
    internal unsafe static ATL.CAtlException* SetHResult (ATL.CAtlException* self, int hr) {
        *(int*)((long)self) = hr;
        return self;
    }
    /// <summary>
    /// The critical section is deleted and 0 is returned unconditionally.
    /// </summary>
    internal unsafe static int DeleteCriticalSection2 (ATL.CComCriticalSection* self) {
        Module1.DeleteCriticalSection ((_RTL_CRITICAL_SECTION*)self);
        int result = 0;
        return result;
    }
    /// <summary>
    /// Works as a move. The stored handle is zeroed, the handle is taken out of other (leaving
    /// other at 0), and it is stored in self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.CHandle* AssignHandle (ATL.CHandle* self, ATL.CHandle* other) {
        *(int*)((long)self) = 0;
        Module1.SetHandleValue (self, Module1.DetachHandle (other));
        return self;
    }
    internal unsafe static void SetHandleValue (ATL.CHandle* self, void* h) {
        *(int*)((long)self) = (int)((void*)h);
    }
    /// <summary>
    /// Returns the held handle and clears the slot, so the caller now holds the only copy.
    /// </summary>
    internal unsafe static void* DetachHandle (ATL.CHandle* self) {
        void* ptr = (void*)(*(int*)((long)self));
        *(int*)((long)self) = (int)((long)0);
        return ptr;
    }
    internal unsafe static ATL.CAtlReleaseManagedClassFactories* GetReleaseFactories (ATL.CAtlReleaseManagedClassFactories* self) {
        return self;
    }
    /// <summary>
    /// A move as well. The field at offset 4 is copied first, but SetRegKey then resets it to 0.
    /// The net result is that self holds the key with 0 at offset 4, and key is left with both
    /// fields at 0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static ATL.CRegKey* AssignRegKey (ATL.CRegKey* self, ATL.CRegKey* key) {
        *(int*)((long)self) = 0;
        *(int*)((long)self + 4) = *(int*)((long)key + 4);
        Module1.SetRegKey (self, Module1.DetachRegKey (key));
        return self;
    }
    /// <summary>
    /// Clears both fields so the source no longer refers to the key.
    /// </summary>
    internal unsafe static HKEY__* DetachRegKey (ATL.CRegKey* self) {
        HKEY__* ptr = (HKEY__*)(*(int*)((long)self));
        *(int*)((long)self) = (int)((long)0);
        *(int*)((long)self + 4) = 0;
        return ptr;
    }
    internal unsafe static void SetRegKey (ATL.CRegKey* self, HKEY__* hKey) {
        *(int*)((long)self) = (int)hKey;
        *(int*)((long)self + 4) = 0;
    }
    internal unsafe static void ReleaseStreamPtr (ATL.StreamPtr* self) {
        Module1.ReleaseComPtr ((ATL.SmartPointerBase*)self);
    }
    internal unsafe static void ReleaseXmlReaderPtr (ATL.NullableString* self) {
        Module1.ReleaseComPtr ((ATL.SmartPointerBase*)self);
    }
    /// <summary>
    /// Zeroes the interface pointer without releasing it.
    /// </summary>
    internal unsafe static ATL.StreamPtr* ResetStreamPtr (ATL.StreamPtr* self) {
        Module1.ClearStreamPtr ((ATL.StreamPtrBase*)self);
        return self;
    }
    internal unsafe static IStream* GetStreamPtr (ATL.StreamPtrBase* self) {
        return (IStream*)(*(int*)((long)self));
    }
    /// <summary>
    /// Returns the slot address itself, so a callee can write a new interface into it.
    /// </summary>
    internal unsafe static IStream** GetStreamPtrRef (ATL.StreamPtrBase* self) {
        return (IStream**)((void*)self);
    }
    internal unsafe static ATL.StreamNoAddRef* GetResultPtr (ATL.StreamPtrBase* self) {
        return (ATL.StreamNoAddRef*)(*(int*)((long)self));
    }
    /// <summary>
    /// Like the stream version, this clears the pointer without a release.
    /// </summary>
    internal unsafe static ATL.NullableString* ResetXmlReaderPtr (ATL.NullableString* self) {
        Module1.ClearXmlReaderPtr ((ATL.StringValue*)self);
        return self;
    }
    internal unsafe static IXmlReader* GetXmlReaderPtr (ATL.StringValue* self) {
        return (IXmlReader*)(*(int*)((long)self));
    }
    /// <summary>
    /// Returns the slot address for out-parameter use.
    /// </summary>
    internal unsafe static IXmlReader** GetXmlReaderPtrRef (ATL.StringValue* self) {
        return (IXmlReader**)((void*)self);
    }
    internal unsafe static ATL.XmlReaderNoAddRef* GetQueryResultPtr (ATL.StringValue* self) {
        return (ATL.XmlReaderNoAddRef*)(*(int*)((long)self));
    }
    internal unsafe static ATL.StreamPtrBase* ClearStreamPtr (ATL.StreamPtrBase* self) {
        *(int*)((long)self) = 0;
        return self;
    }
    internal unsafe static ATL.StringValue* ClearXmlReaderPtr (ATL.StringValue* self) {
        *(int*)((long)self) = 0;
        return self;
    }
    /// <summary>
    /// A fresh date has 0 at offset 0, 1 at offset 4 and 0 at offset 8. It fails IsValidDate until
    /// offset 0 is set to between 1 and 12.
    /// </summary>
    internal unsafe static tDate* InitDate (tDate* self) {
        *(int*)((long)self) = 0;
        *(int*)((long)self + 4) = 1;
        *(int*)((long)self + 8) = 0;
        return self;
    }
    internal unsafe static tagRECT* GetTextRect (cShow.cShowPanel.cTextDisplay* self) {
        tagRECT* result = (tagRECT*)((long)self + 32);
        return result;
    }
    internal unsafe static void SetPreference (cShowHistory.cShowHistoryItem* self, cShowHistory.cShowHistoryItem.ePreference pref) {
        *(int*)((long)self + 184) = (int)pref;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DateLessThan (tDate* self, tDate* rhs) {
        bool result;
        if (*(int*)((long)self + 8) != *(int*)((long)rhs + 8)) {
            result = (*(int*)((long)self + 8) < *(int*)((long)rhs + 8));
        } else if (*(int*)((long)self) != *(int*)((long)rhs)) {
            result = (*(int*)((long)self) < *(int*)((long)rhs));
        } else if (*(int*)((long)self + 4) != *(int*)((long)rhs + 4)) {
            result = (*(int*)((long)self + 4) < *(int*)((long)rhs + 4));
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DateGreaterThan (tDate* self, tDate* rhs) {
        bool result;
        if (*(int*)((long)self + 8) != *(int*)((long)rhs + 8)) {
            result = (*(int*)((long)self + 8) > *(int*)((long)rhs + 8));
        } else if (*(int*)((long)self) != *(int*)((long)rhs)) {
            result = (*(int*)((long)self) > *(int*)((long)rhs));
        } else if (*(int*)((long)self + 4) != *(int*)((long)rhs + 4)) {
            result = (*(int*)((long)self + 4) > *(int*)((long)rhs + 4));
        } else {
            result = false;
        }
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DateEquals (tDate* self, tDate* rhs) {
        return *(int*)((long)self + 8) == *(int*)((long)rhs + 8) && *(int*)((long)self) == *(int*)((long)rhs) && *(int*)((long)self + 4) == *(int*)((long)rhs + 4);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsValidDate (tDate* self) {
        return *(int*)((long)self) > 0 && *(int*)((long)self) < 13 && *(int*)((long)self + 4) > 0 && *(int*)((long)self + 4) < 32;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsShowReady (cShow* self) {
        return Module1.IsValidDate ((tDate*)((long)self + 92)) && !Module1.IsElementEmpty ((std.ElementHolder*)((long)self + 8)) && !Module1.IsElementEmpty ((std.ElementHolder*)((long)self + 36)) && !Module1.IsElementEmpty ((std.ElementHolder*)((long)self + 160));
    }
    /// <summary>
    /// Copies from the memory DC at offset 104, starting at its origin, passing the rect's four
    /// fields in order as BitBlt's destination x, y, width and height.
    /// </summary>
    internal unsafe static void PaintPanelBitmap (cShow.cShowPanel* self, HDC__* hdc, tagRECT* rect) {
        Module1.BitBlt (hdc, *(int*)((long)rect), *(int*)((long)rect + 4), *(int*)((long)rect + 8), *(int*)((long)rect + 12), (HDC__*)(*(int*)((long)self + 104)), 0, 0, 13369376u);
    }
    internal unsafe static void DestroyTextBox (cShow.cShowPanel.cTextDisplay.cTextBox* self) {
        Module1.DestroyElement ((std.ElementHolder*)self);
    }
    /// <summary>
    /// The panel pointer lives in the window's extra data at index 8.
    /// </summary>
    internal unsafe static cShow.cShowPanel* GetShowPanel (HWND__* hwnd) {
        cShow.cShowPanel* result = (cShow.cShowPanel*)Module1.GetWindowLongAuto (hwnd, 8);
        return result;
    }
    /// <summary>
    /// Releases the display's list, then frees the object itself only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeleteTextDisplay (cShow.cShowPanel.cTextDisplay* self, uint flags) {
        Module1.ReleaseTextDisplay (self);
        if ((flags & 1u) != 0u) {
            Module1.delete ((void*)self);
        }
        return (void*)self;
    }
    internal unsafe static void ReleaseTextDisplay (cShow.cShowPanel.cTextDisplay* self) {
        Module1.DestroyList ((std.LinkedList*)((long)self + 4));
    }
    /// <summary>
    /// Nothing happens if the stored byte at offset 76 already matches. Otherwise the new state is
    /// stored, and the history item with the id at offset 12 is marked preferred or avoided and
    /// saved. If no item is found, the save is skipped, but control 1015 is still invalidated so it
    /// repaints with the new state.
    /// </summary>
    internal unsafe static void SetLiked (cShow.cShowPanel* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool like) {
        if (*(byte*)((long)self + 76L) != (like ? 1 : 0)) {
            *(bool*)((long)self + 76L) = like;
            cShowHistory* history = Module1.GetShowHistory ();
            cShowHistory.cShowHistoryItem* ptr = Module1.FindHistoryItem (history, *(int*)((long)self + 12));
            if (ptr != null) {
                cShowHistory.cShowHistoryItem.ePreference pref;
                if (like) {
                    pref = cShowHistory.cShowHistoryItem.ePreference.pPreferred;
                } else {
                    pref = cShowHistory.cShowHistoryItem.ePreference.pAvoided;
                }
                Module1.SetPreference (ptr, pref);
                Module1.SaveHistory (history);
            }
            Module1.InvalidateRect (Module1.GetDlgItem (Module1.GetPanelWindow ((cDisplayPanel*)self), 1015), null, 0);
        }
    }
    /// <summary>
    /// After dcf merges the element data, the bounds become their union. Offsets 28 and 32 take the
    /// minimum and offsets 36 and 40 the maximum. For example, self 28=10, 36=50 with rhs 28=5,
    /// 36=40 gives 28=5, 36=50.
    /// </summary>
    internal unsafe static cShow.cShowPanel.cTextDisplay.cTextBox* MergeTextBox (cShow.cShowPanel.cTextDisplay.cTextBox* self, cShow.cShowPanel.cTextDisplay.cTextBox* rhs) {
        Module1.dcf ((std.ElementHolder*)self, (std.ElementHolder*)rhs);
        int num = *(int*)((long)self + 36L);
        int num2 = *(int*)((long)rhs + 36L);
        int num3 = (num > num2) ? num : num2;
        *(int*)((long)self + 36L) = num3;
        num = *(int*)((long)self + 28L);
        num2 = *(int*)((long)rhs + 28L);
        int num4 = (num < num2) ? num : num2;
        *(int*)((long)self + 28L) = num4;
        num = *(int*)((long)self + 40L);
        num2 = *(int*)((long)rhs + 40L);
        int num5 = (num > num2) ? num : num2;
        *(int*)((long)self + 40L) = num5;
        num = *(int*)((long)self + 32L);
        num2 = *(int*)((long)rhs + 32L);
        int num6 = (num < num2) ? num : num2;
        *(int*)((long)self + 32L) = num6;
        return self;
    }
    /// <summary>
    /// Starts at the head's next node, the first element, or at the head itself when the list is
    /// empty.
    /// </summary>
    internal unsafe static std.LinkedList.ListIterator* FindFirstPair (std.LinkedList* self, std.LinkedList.ListIterator* result) {
        Module1.InitListIterator (result, (std.ListNodeBase._Node*)(*(int*)Module1.GetNodeNextPointer ((std.ListNodeBase._Node*)(*(int*)((long)self + 20)))), self);
        return result;
    }
    /// <summary>
    /// Positions the iterator on the sentinel head, which acts as the end position.
    /// </summary>
    internal unsafe static std.LinkedList.ListIterator* FindFirstPairRaw (std.LinkedList* self, std.LinkedList.ListIterator* result) {
        Module1.InitListIterator (result, (std.ListNodeBase._Node*)(*(int*)((long)self + 20)), self);
        return result;
    }
    internal unsafe static uint GetSizeField (std.LinkedList* self) {
        return (uint)(*(int*)((long)self + 24));
    }
    /// <summary>
    /// Uses the same pattern as ClearList. The first node is saved, the head is relinked to itself
    /// and the size is zeroed, and the detached chain is then freed node by node. Each next pointer
    /// is read before its node goes away.
    /// </summary>
    internal unsafe static void ClearTree (std.LinkedList* self) {
        int num = *(int*)((long)self + 20);
        std.ListNodeBase._Node* node = (std.ListNodeBase._Node*)(*(int*)Module1.GetNodeNextPointer ((std.ListNodeBase._Node*)num));
        void* head = Module1.GetNodeNextPointer ((std.ListNodeBase._Node*)(*(int*)((long)self + 20)));
        int num2 = *(int*)((long)self + 20);
        *(int*)head = num2;
        num2 = *(int*)((long)self + 20);
        *(int*)Module1.GetNodeLinkPointer ((std.ListNodeBase._Node*)num2) = num2;
        *(int*)((long)self + 24) = (int)((long)0);
        while (!(node == (void*)(*(int*)((long)self + 20)))) {
            std.ListNodeBase._Node* next = (std.ListNodeBase._Node*)(*(int*)Module1.GetNodeNextPointer (node));
            Module1.FreeListNode ((std.NodeAllocator*)((long)self + 8), node);
            Module1.DeallocateListNodes ((std.NodeAllocator*)((long)self + 8), node, 1u);
            node = next;
        }
    }
    /// <summary>
    /// The vector's first element pointer is stored at offset 12.
    /// </summary>
    internal unsafe static std.VectorRangeIterator* FindSoBegin (std.NativeVector* self, std.VectorRangeIterator* result) {
        Module1.InitVectorFromPointerRange (result, (cShow.cShowPanel.cTextDisplay**)(*(int*)((long)self + 12)), (std._Container_base_aux*)self);
        return result;
    }
    /// <summary>
    /// The end pointer is stored at offset 16, one past the last used element.
    /// </summary>
    internal unsafe static std.VectorRangeIterator* FindSoEnd (std.NativeVector* self, std.VectorRangeIterator* result) {
        Module1.InitVectorFromPointerRange (result, (cShow.cShowPanel.cTextDisplay**)(*(int*)((long)self + 16)), (std._Container_base_aux*)self);
        return result;
    }
}
