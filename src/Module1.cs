/*
 * Connects native module startup and shutdown to the managed runtime, and holds raw-pointer
 * helpers for panels, show history, image loading and standard-library containers. The load and
 * exit paths share state: LoadModuleSafely adds one to ym, and OnAppDomainExit or
 * FinishExitHandling later take it away. A GC handle slot holds the message text that failure
 * handlers report. A lock store with a use count in zc must be ready before either _initatexit
 * method sets up an exit list. Structures are read at fixed byte offsets with 4-byte pointer
 * fields, and PanelWindowProc handles some custom messages itself before passing the rest to dao.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// uint.MaxValue marks a reason that has not been recorded, so any other value counts as set.
    /// </summary>
    public static bool IsDllMainReasonSet()
    {
        return __native_dllmain_reason != uint.MaxValue;
    }

    public static bool IsDllMainProcessAttach()
    {
        return __native_dllmain_reason == 1u;
    }

    public static bool IsDllMainProcessDetach()
    {
        return __native_dllmain_reason == 0u;
    }

    public static bool IsVcclritReasonSet()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// Returns true in three cases: the DllMain reason was never recorded, a vcclrit reason was
    /// recorded, or the DllMain reason is neither 1 nor 0. For example, a DllMain reason of 2 with
    /// no vcclrit reason gives true, while a DllMain reason of 1 with no vcclrit reason gives
    /// false.
    /// </summary>
    public static bool IsNativeRuntimeIdle()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }

        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }

        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    public static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True in two cases: bxr() holds while yj is clear, or bxs() holds while yl is clear and
    /// native startup is still uninitialized.
    /// </summary>
    public static bool IsStartupPending()
    {
        return (bxr() && !yj) || (bxs() && !yl && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    public static bool IsExitFlagSet()
    {
        return yk;
    }

    public static void ResetPendingExitCount()
    {
        yb = 0;
    }

    public static void ClearExitInProgress()
    {
        xr = 0;
    }

    public static void ClearAppDomainFlag()
    {
        xw = false;
    }

    public static void ResetLoadProgress()
    {
        ye = default(c.Progress.State);
    }

    public static void ResetSaveProgress()
    {
        xz = default(c.Progress.State);
    }

    public static void ResetUnloadProgress()
    {
        yh = default(c.Progress.State);
    }

    public static void ResetInitProgress()
    {
        xu = default(c.Progress.State);
    }

    /// <summary>
    /// The message is stored in the handle slot before bxv runs, so a later read of the slot gives
    /// this stage's text.
    /// </summary>
    public static unsafe void OnDefaultAppDomainLoadFailed(c.LanguageSupport* b)
    {
        SetHandleTarget((NativeHandleSlot*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bxv();
    }

    [DebuggerStepThrough]
    public static unsafe void OnUnloadRegistrationFailed(c.LanguageSupport* b)
    {
        // The failure text is set first and the exit handler is passed to dbq after it, so the
        // slot describes this stage whatever dbq does next.
        SetHandleTarget((NativeHandleSlot*)b, "The C++ module failed to load during registration for the unload events.\n");
        dbq(new EventHandler(OnAppDomainExit));
    }

    public static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears yj and yl. When yu is set, it also calls _cexit and puts
    /// native startup back to uninitialized so the module can start again. Always returns 0.
    /// </summary>
    public static unsafe int OnProcessExit(void* cookie)
    {
        _exit_callback();
        yj = false;
        if (yu)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            yu = false;
        }

        yl = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    public static void OnAppDomainExit(object source, EventArgs arguments)
    {
        // Does nothing unless yb is nonzero. Interlocked.Exchange lets only the first caller that
        // changes xr from 0 to 1 get through, so the callback and the decrement happen at most
        // once until ClearExitInProgress resets xr.
        if (yb != 0 && Interlocked.Exchange(ref xr, 1) == 0)
        {
            // The count is read before the callback runs, so bym is called only by the exit that
            // takes ym to zero. For example, with two loads counted, the first exit only brings ym
            // down to 1.
            bool lastReference = Interlocked.Decrement(ref ym) == 0;
            _app_exit_callback();
            if (lastReference)
            {
                bym();
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe void FinishExitHandling(c.LanguageSupport* b, Exception innerException)
    {
        try
        {
            bool lastReference = Interlocked.Decrement(ref ym) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                bym();
            }
        }
        catch (Exception ex)
        {
            dbp(innerException, ex);
        }
        catch
        {
            dbp(innerException, null);
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    public static unsafe void LoadModuleSafely(c.LanguageSupport* b)
    {
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Sets a general failure message before anything else, so the catch blocks can report
            // it through GetHandleTarget.
            SetHandleTarget((NativeHandleSlot*)b, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty constrained try, so a thread abort
            // cannot fall between the increment and setting counted, and the catch knows whether
            // to undo it.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ym);
                counted = true;
            }

            byj(b);
        }
        catch (Exception ex)
        {
            // Only a load that was counted is uncounted again, so ym never drops below the number
            // of loads actually recorded.
            if (counted)
            {
                FinishExitHandling(b, ex);
            }

            // The message passed to dbn is whatever the slot holds now, which may have been
            // replaced during byj.
            dbn(GetHandleTarget((NativeHandleSlot*)b), ex);
        }
        catch
        {
            if (counted)
            {
                FinishExitHandling(b, null);
            }

            dbn(GetHandleTarget((NativeHandleSlot*)b), (Exception)null);
        }
    }

    /// <summary>
    /// The slot must be set up here before any of SetHandleTarget, GetHandleTarget or
    /// FreeHandleSlot uses it.
    /// </summary>
    public static unsafe c.LanguageSupport* InitHandleSlot(c.LanguageSupport* b)
    {
        AllocHandleSlot((NativeHandleSlot*)b);
        return b;
    }

    public static unsafe void FreeHandleSlot(c.LanguageSupport* b)
    {
        ReleaseHandleSlot((NativeHandleSlot*)b);
    }

    [DebuggerStepThrough]
    public static unsafe NativeHandleSlot* AllocHandleSlot(NativeHandleSlot* b)
    {
        // The handle starts with a null target. Its value is stored in the slot's first eight bytes.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(nint*)b = handle;
        return b;
    }

    [DebuggerStepThrough]
    public static unsafe void ReleaseHandleSlot(NativeHandleSlot* b)
    {
        // Frees the handle stored in the slot, so the slot must not be used again until
        // AllocHandleSlot fills it again.
        GCHandle handle = GCHandle.FromIntPtr(*(nint*)b);
        handle.Free();
        *(int*)b = 0;
    }

    [DebuggerStepThrough]
    public static unsafe NativeHandleSlot* SetHandleTarget(NativeHandleSlot* b, string t)
    {
        // Only the target changes. The handle value in the slot stays the same, so other readers
        // of the slot see the new text.
        GCHandle handle = GCHandle.FromIntPtr(*(nint*)b);
        handle.Target = t;
        return b;
    }

    public static unsafe string GetHandleTarget(NativeHandleSlot* b)
    {
        GCHandle handle = GCHandle.FromIntPtr(*(nint*)b);
        // The cast assumes the target is a string or null, as SetHandleTarget stores.
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    public static unsafe ValueType GetHandleValue()
    {
        // A null zb gives a null result instead of an empty handle.
        if (zb != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(zb));
        }

        return null;
    }

    [DebuggerStepThrough]
    public static unsafe void SetHandleValue(object value)
    {
        zb = null;
        byz(value);
    }

    [DebuggerStepThrough]
    public static bool HasValueStore()
    {
        return bza() != null;
    }

    [DebuggerStepThrough]
    public static unsafe void EnsureValueStore()
    {
        // The first caller creates the store and resets the count to zero, so after the increment
        // the count is 1. Later callers only add one to it.
        if (!HasValueStore())
        {
            object store = new object();
            zb = null;
            byz(store);
            zc = 0;
        }

        zc = zc + 1;
    }

    [DebuggerStepThrough]
    public static void DecrementStoreRefCount()
    {
        zc = zc - 1;
        if (zc == 0)
        {
            bzb();
        }
    }

    [DebuggerStepThrough]
    public static void EnterStoreLock()
    {
        Monitor.Enter(bza());
    }

    [DebuggerStepThrough]
    public static void ExitStoreLock()
    {
        Monitor.Exit(bza());
    }

    [DebuggerStepThrough]
    public static bool TryEnterStoreLock()
    {
        bool entered = false;
        if (HasValueStore())
        {
            Monitor.Enter(bza());
            entered = true;
        }

        return entered;
    }

    [DebuggerStepThrough]
    public static bool TryExitStoreLock()
    {
        bool exited = false;
        if (HasValueStore())
        {
            Monitor.Exit(bza());
            exited = true;
        }

        return exited;
    }

    [DebuggerStepThrough]
    public static bool EnsureStoreReady()
    {
        EnsureValueStore();
        return HasValueStore();
    }

    [DebuggerStepThrough]
    public static void ReleaseStoreRefCount()
    {
        zc = zc - 1;
        if (zc == 0)
        {
            bzb();
        }
    }

    [DebuggerStepThrough]
    public static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnsureStoreReady())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            yz = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            za = yz;
            yy = 32u;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    public static unsafe int _initatexit_app_domain()
    {
        if (EnsureStoreReady())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        return 1;
    }

    public static unsafe std._Container_base_aux* AssignContainerBaseAux(std._Container_base_aux* b, std._Container_base_aux* h)
    {
        return b;
    }

    public static unsafe sbyte* GetLogicErrorMessage(std.logic_error* b)
    {
        // The message block sits 12 bytes into the exception object, and dbv turns it into a
        // character pointer.
        return dbv((std.CopyableBlock*)((nint)b + 12));
    }

    public static unsafe sbyte* GetRuntimeErrorMessage(std.runtime_error* b)
    {
        return dbv((std.CopyableBlock*)((nint)b + 12));
    }

    public static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        // Registers pf with the app-domain exit list. Any nonzero result ends the process through
        // abort.
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    /// <summary>
    /// Writes a node as two 4-byte fields: the next node at offset 0 and the facet at offset 4.
    /// </summary>
    public static unsafe std._Fac_node* LinkFacetNode(std._Fac_node* b, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
    {
        *(int*)b = (int)_Nextarg;
        *(int*)(checked(unchecked((nint)b) + 4L)) = (int)_Facptrarg;
        return b;
    }

    public static unsafe void _Fac_tidy_m()
    {
        // The lock is taken inside the finally of an empty constrained try, so locked is true
        // exactly when dbx ran, and dby runs only in that case.
        int lockId = 0;
        bool locked = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                dbx(lockId);
                locked = true;
            }

            // Takes nodes off the front of aav one by one. Each is destroyed with flag 1, which
            // frees its memory, and the loop ends with aav null.
            while (aav != null)
            {
                std._Fac_node* node = aav;
                aav = (std._Fac_node*)*(int*)aav;
                DestroyFacetNode(node, 1u);
            }
        }
        finally
        {
            if (locked)
            {
                dby(lockId);
            }
        }
    }

    /// <summary>
    /// Always calls cad on the node. Its memory is freed only when bit 0 of h is set. For example,
    /// h = 1 frees it and h = 0 does not.
    /// </summary>
    public static unsafe void* DestroyFacetNode(std._Fac_node* b, uint h)
    {
        cad(b);
        if ((h & 1) != 0)
        {
            delete((void*)b);
        }

        return (void*)b;
    }

    public static unsafe void RegisterFacet(std.locale.facet* b)
    {
        // The cleanup routine is registered once, when the list is still empty, so later facets do
        // not add it again.
        if (aav == null)
        {
            _AtModuleExit_m((delegate*<void>)(&_Fac_tidy_m));
        }

        // The new 8-byte node points to the current head and to the facet, so each new facet goes
        // to the front of aav.
        std._Fac_node* ptr2 = (std._Fac_node*)@new(8u);
        bool flag = false;
        std._Fac_node* ptr;
        try
        {
            if (ptr2 != null)
            {
                *(int*)ptr2 = (int)aav;
                *(int*)((nint)ptr2 + 4) = (int)b;
                ptr = ptr2;
            }
            else
            {
                ptr = null;
            }

            flag = true;
        }
        finally
        {
            // If filling the node throws, the finally frees the allocation so it does not leak.
            if (!flag)
            {
                delete((void*)ptr2);
            }
        }

        aav = ptr;
    }

    public static unsafe std.MoveableHandle* AssignBaseRef(std.MoveableHandle* b, std.MoveableHandle* h)
    {
        return b;
    }

    [DebuggerStepThrough]
    public static ModuleHandle GetThisModuleHandle()
    {
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    public static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    public static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageA(hWnd, Msg, wParam, lParam);
    }

    public static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    public static unsafe std._Aux_cont* SetAuxContainer(std._Aux_cont* b, std._Container_base_aux* _Pcont)
    {
        *(int*)b = (int)_Pcont;
        return b;
    }

    public static unsafe std._Container_base_aux* GetAuxContainer(std._Aux_cont* b)
    {
        return (std._Container_base_aux*)*(int*)b;
    }

    public static unsafe std._Container_base_aux* ContainerBaseSelf(std._Container_base_aux* b)
    {
        return b;
    }

    public static unsafe void ReleaseContainerBase(std._Container_base_aux* b)
    {
    }

    /// <summary>
    /// A zero first word is what IteratorIsValid reads as not bound to a container.
    /// </summary>
    public static unsafe std._Iterator_base_aux* ResetIteratorBase(std._Iterator_base_aux* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// The iterator takes the container's first word, so two iterators bound to the same container
    /// compare equal in IteratorEquals.
    /// </summary>
    public static unsafe void BindIteratorToContainer(std._Iterator_base_aux* b, std._Container_base_aux* _Pcont)
    {
        *(int*)b = *(int*)_Pcont;
    }

    public static unsafe bool IteratorEquals(std._Iterator_base_aux* b, std._Iterator_base_aux* _Other)
    {
        return *(int*)b == *(int*)_Other;
    }

    public static unsafe bool IteratorIsValid(std._Iterator_base_aux* b)
    {
        return *(int*)b != 0;
    }

    public static unsafe void* AllocateAt(uint b, void* h)
    {
        return h;
    }

    public static unsafe void delete(void* b, void* h)
    {
    }

    /// <summary>
    /// Clears width at offset 0, height at offset 4 and the pixel pointer at offset 8, which
    /// LoadImageData then fills in.
    /// </summary>
    public static unsafe tImageData* ResetImageData(tImageData* b)
    {
        *(int*)b = 0;
        *(int*)(checked(unchecked((nint)b) + 4L)) = 0;
        *(int*)(checked(unchecked((nint)b) + 8L)) = 0;
        return b;
    }

    public static unsafe int WADlg_initted()
    {
        int result;
        if (apv != null)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    public static unsafe HBITMAP__* WADlg_getBitmap()
    {
        HBITMAP__* result = apv;
        return result;
    }

    /// <summary>
    /// Deletes both GDI objects and sets both fields to null, so calling it again does nothing.
    /// </summary>
    public static unsafe void WADlg_close()
    {
        if (apv != null)
        {
            DeleteObject((void*)apv);
        }

        apv = null;
        if (apw != null)
        {
            DeleteObject((void*)apw);
        }

        apw = null;
    }

    /// <summary>
    /// Draws dots of one pixel with a gap of one. The start follows the parity of top, so dots line
    /// up across lines. For example, with top 5 and len 6, num goes 1 and then 3, drawing at
    /// offsets 1 and 3. Offset 5 is not drawn because it is not below len - 1.
    /// </summary>
    public static unsafe void WADlg_dotLine(HDC__* hdc, int left, int top, int len, int vert)
    {
        int num = top & 1;
        while (num < len - 1)
        {
            if (vert != 0)
            {
                MoveToEx(hdc, left, top + num, null);
                LineTo(hdc, left, top + num + 1);
            }
            else
            {
                MoveToEx(hdc, left + num, top, null);
                LineTo(hdc, left + num + 1, top);
            }

            num += 2;
        }
    }

    public static unsafe int RectsOverlap(tagRECT* rect1, tagRECT* rect2)
    {
        int left1 = *(int*)rect1;
        int top1 = *(int*)((nint)rect1 + 4);
        int right1 = *(int*)((nint)rect1 + 8);
        int bottom1 = *(int*)((nint)rect1 + 12);
        int left2 = *(int*)rect2;
        int top2 = *(int*)((nint)rect2 + 4);
        int right2 = *(int*)((nint)rect2 + 8);
        int bottom2 = *(int*)((nint)rect2 + 12);

        // Edges count as touching, because every check includes both ends. Ranges 0..10 and 10..20
        // overlap on that axis, while 0..10 and 11..20 do not.
        bool verticalOverlap = (top1 >= top2 && top1 <= bottom2)
            || (bottom1 >= top2 && bottom1 <= bottom2)
            || (top2 >= top1 && top2 <= bottom1)
            || (bottom2 >= top1 && bottom2 <= bottom1);
        bool horizontalOverlap = (left1 >= left2 && left1 <= right2)
            || (right1 >= left2 && right1 <= right2)
            || (left2 >= left1 && left2 <= right1)
            || (right2 >= left1 && right2 <= right1);

        int result;
        if (verticalOverlap && horizontalOverlap)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    public static unsafe void CombineRectRegion(HRGN__* hrgn, int left, int top, int right, int bottom)
    {
        // The temporary region is combined into hrgn in place with mode 4 and then deleted, so
        // each call leaves no extra GDI object behind.
        HRGN__* ptr = CreateRectRgn(left, top, right, bottom);
        CombineRgn(hrgn, hrgn, ptr, 4);
        DeleteObject((void*)ptr);
    }

    public static unsafe HWND__* GetPanelWindow(cDisplayPanel* b)
    {
        HWND__* result = (HWND__*)*(int*)(checked(unchecked((nint)b) + 4L));
        return result;
    }

    public static unsafe cDisplayPanel* GetPanelDisplay(cPanelableItem* b)
    {
        cDisplayPanel* result = (cDisplayPanel*)*(int*)(checked(unchecked((nint)b) + 4L));
        return result;
    }

    /// <summary>
    /// Reads the same offset as GetPanelDisplay, so an item is active exactly when its display
    /// pointer is not null.
    /// </summary>
    public static unsafe bool IsPanelItemActive(cPanelableItem* b)
    {
        bool result;
        if (*(int*)(checked(unchecked((nint)b) + 4L)) != 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    public static unsafe long GetTimeSeconds(long* _Time)
    {
        long result = _time64(_Time);
        return result;
    }

    public static unsafe std.ElementHolder* GetHistoryPrimaryEt(cShowHistory.cShowHistoryItem* b)
    {
        std.ElementHolder* result = (std.ElementHolder*)b;
        return result;
    }

    public static unsafe std.ElementHolder* GetHistorySecondaryEt(cShowHistory.cShowHistoryItem* b)
    {
        // The four history entries are 28 bytes apart, at offsets 0, 28, 56 and 84.
        std.ElementHolder* result = (std.ElementHolder*)(checked(unchecked((nint)b) + 28L));
        return result;
    }

    public static unsafe std.ElementHolder* GetHistoryTertiaryEt(cShowHistory.cShowHistoryItem* b)
    {
        std.ElementHolder* result = (std.ElementHolder*)(checked(unchecked((nint)b) + 56L));
        return result;
    }

    public static unsafe std.ElementHolder* GetHistoryQuaternaryEt(cShowHistory.cShowHistoryItem* b)
    {
        std.ElementHolder* result = (std.ElementHolder*)(checked(unchecked((nint)b) + 84L));
        return result;
    }

    public static unsafe cShowHistory.cShowHistoryItem.ePreference GetHistoryPreference(cShowHistory.cShowHistoryItem* b)
    {
        cShowHistory.cShowHistoryItem.ePreference result = (cShowHistory.cShowHistoryItem.ePreference)(*(int*)(checked(unchecked((nint)b) + 184L)));
        return result;
    }

    public static unsafe cShowHistory* ClearHistory(cShowHistory* b)
    {
        ceg((std.HistoryList*)b);
        return b;
    }

    public static unsafe int GetHistoryCount(cShowHistory* b)
    {
        int result = (int)GetHistoryCountFromRange((std.HistoryList*)b);
        return result;
    }

    public static unsafe uint GetServiceTypeCount(api_service* b, uint svc_type)
    {
        // Each service call goes through a Dispatchable with a fixed message code: 30 for the
        // count, 40 and 50 for factory lookup, 300 and 310 to create and release, 200 and 400 to
        // test and load images, and 10 to free memory.
        return (uint)cfp((Dispatchable*)b, 30, 0, svc_type);
    }

    public static unsafe waServiceFactory* GetServiceFactory(api_service* b, uint svc_type, uint n)
    {
        return cfq((Dispatchable*)b, 40, 0, svc_type, n);
    }

    public static unsafe waServiceFactory* GetServiceFactoryByGuid(api_service* b, _GUID guid)
    {
        return cfr((Dispatchable*)b, 50, 0, guid);
    }

    public static unsafe void* CreateServiceInterface(waServiceFactory* b, int global_lock)
    {
        return cft((Dispatchable*)b, 300, 0, global_lock);
    }

    public static unsafe int ReleaseServiceInterface(waServiceFactory* b, void* ifc)
    {
        return cfs((Dispatchable*)b, 310, 0, ifc);
    }

    /// <summary>
    /// The fixed service type that LoadImageData lists factories for.
    /// </summary>
    public static uint GetImageLoaderServiceType()
    {
        return 1768777580u;
    }

    public static unsafe int TestImageLoaderSupport(svc_imageLoader* b, void* data, int datalen)
    {
        return cfu((Dispatchable*)b, 200, 0, data, datalen);
    }

    public static unsafe uint* LoadImageWithParams(svc_imageLoader* b, void* data, int datalen, int* w, int* h, ifc_xmlreaderparams* @params)
    {
        return cfv((Dispatchable*)b, 400, 0, data, datalen, w, h, @params);
    }

    public static unsafe void FreeServiceMemory(api_memmgr* b, void* ptr)
    {
        cfw((Dispatchable*)b, 10, ptr);
    }

    public static unsafe void DisposeHistory(cShowHistory* b)
    {
        ceh((std.HistoryList*)b);
    }

    public static unsafe HWND__* GetDisplayWindow()
    {
        // The value returned by SendMessage is cast straight to a window handle.
        HWND__* result = (HWND__*)SendMessage(cdm(), 1024u, 1u, 260);
        return result;
    }

    public static unsafe HWND__* GetCachedWindow()
    {
        return aoz;
    }

    public static unsafe int GetListCount()
    {
        return SendMessage(GetDisplayWindow(), 1024u, 101u, 0);
    }

    public static unsafe int GetSelectionIndexPlusOne()
    {
        // Adds one to the index the host returns, so index 0 becomes 1. PanelWindowProc relies on
        // this when comparing against GetListCount.
        return SendMessage(cdm(), 1024u, 0u, 125) + 1;
    }

    public static bool IsAomEnabled()
    {
        return aom;
    }

    public static unsafe void SendCommandA()
    {
        SendMessage(cdm(), 273u, 40044u, 0);
    }

    public static unsafe void SendCommandB()
    {
        SendMessage(cdm(), 273u, 40045u, 0);
    }

    public static unsafe void SendCommandC()
    {
        SendMessage(cdm(), 273u, 40046u, 0);
    }

    public static unsafe void SendCommandD()
    {
        SendMessage(cdm(), 273u, 40047u, 0);
    }

    public static unsafe void SendCommandE()
    {
        SendMessage(cdm(), 273u, 40048u, 0);
    }

    public static unsafe cPanelableItem* GetFirstPanelItem()
    {
        return aou;
    }

    public static unsafe cPanelableItem* GetSecondPanelItem()
    {
        return aot;
    }

    public static unsafe sbyte* GetTitleText()
    {
        return (sbyte*)SendMessage(cdm(), 1024u, 0u, 336);
    }

    public static bool IsAosEnabled()
    {
        return aos;
    }

    public static unsafe cPanelableItem* CopyPanelItemHandle(cPanelableItem* b, cPanelableItem* h)
    {
        *(int*)(checked(unchecked((nint)b) + 4L)) = *(int*)(checked(unchecked((nint)h) + 4L));
        return b;
    }

    public static unsafe int PanelWindowProc(HWND__* hwnd, uint msg, uint wParam, int lParam)
    {
        // Only message 1024 is looked at, and only its lParam values below. Any case that breaks,
        // and every other message, goes on to dao at the end.
        if (msg == 1024)
        {
            switch (lParam)
            {
                case 939:
                case 940:
                case 941:
                case 946:
                    {
                        // When enabled, these codes are handled by ccn and return 0 without
                        // reaching dao.
                        if (aom)
                        {
                            ccn();
                            return 0;
                        }

                        break;
                    }
                case 603:
                    {
                        // Queries the host with 104: 0 or 3 sets aos, 1 clears it, and any other
                        // value leaves it as it was. A repaint follows only if aos actually
                        // changed.
                        if (!aom || wParam != 0)
                        {
                            break;
                        }

                        bool num = aos;
                        int num2 = SendMessage(cdm(), 1024u, 0u, 104);
                        switch (num2)
                        {
                            case 0:
                            case 3:
                                aos = true;
                                break;
                            case 1:
                                aos = false;
                                break;
                        }

                        if (aos == num)
                        {
                            break;
                        }

                        cPanelableItem* ptr;
                        // Prefers aot and falls back to aou. The repaint does not erase the
                        // background, unlike case 3003.
                        if (aot != null)
                        {
                            ptr = aot;
                        }
                        else
                        {
                            ptr = aou;
                        }

                        cPanelableItem* ptr2 = ptr;
                        if (ptr2 == null || !IsPanelItemActive(ptr2))
                        {
                            break;
                        }

                        InvalidateRect(GetPanelWindow(GetPanelDisplay(ptr2)), (tagRECT*)0, 0);
                        break;
                    }
                case 636:
                    {
                        if (!aom)
                        {
                            break;
                        }

                        // Returns the next position, capped at the count. With count 5 and
                        // selection index 2, it returns 3. At the last item, query 400 decides:
                        // nonzero calls cdq and returns the count, and zero returns -1.
                        int num4 = GetSelectionIndexPlusOne();
                        int num3 = GetListCount();
                        if (num4 == num3)
                        {
                            if (SendMessage(cdm(), 1024u, 0u, 400) != 0)
                            {
                                cdq();
                            }
                            else
                            {
                                return -1;
                            }
                        }

                        if (num4 >= num3)
                        {
                            return num3;
                        }

                        return num4;
                    }
                case 637:
                    {
                        // Both values are fetched before the aom check, so the host receives these
                        // messages even when disabled.
                        int num5 = GetSelectionIndexPlusOne();
                        int num6 = GetListCount();
                        if (!aom)
                        {
                            break;
                        }

                        // Returns the previous position: -1 at index 0, and otherwise the index
                        // minus one, never below 0. With selection index 3, num5 is 4 and the
                        // result is 2.
                        if (num5 == 1)
                        {
                            return -1;
                        }

                        int num7 = num5 - 2;
                        if (0 > num7)
                        {
                            return 0;
                        }

                        return num7;
                    }
                case 851:
                case 3027:
                    {
                        if (cdf(wParam, lParam))
                        {
                            return 1;
                        }

                        break;
                    }
                case 1000:
                    {
                        if (!aom)
                        {
                            break;
                        }

                        ccn();
                        return 1;
                    }
                case 3002:
                    {
                        // cds runs only when enabled and aor is zero, which IncrementAor and
                        // DecrementAor raise and lower. Case 3010 runs it with no aor check.
                        if (!aom || aor != 0)
                        {
                            break;
                        }

                        cds();
                        break;
                    }
                case 3003:
                    {
                        if (!aom)
                        {
                            break;
                        }

                        cPanelableItem* ptr3;
                        if (aot != null)
                        {
                            ptr3 = aot;
                        }
                        else
                        {
                            ptr3 = aou;
                        }

                        cPanelableItem* ptr4 = ptr3;
                        if (ptr4 == null || !IsPanelItemActive(ptr4))
                        {
                            break;
                        }

                        // Same panel choice as case 603, but this repaint erases the background.
                        InvalidateRect(GetPanelWindow(GetPanelDisplay(ptr4)), (tagRECT*)0, 1);
                        break;
                    }
                case 3010:
                    {
                        if (!aom)
                        {
                            break;
                        }

                        cds();
                        break;
                    }
            }
        }

        // dao receives aox with the original arguments, so messages not consumed above still reach
        // it.
        return dao(aox, hwnd, msg, wParam, lParam);
    }

    public static unsafe bool HasPanelDisplayItems()
    {
        return HasMatchingFile((char*)SendMessage(cdm(), 1024u, 0u, 3031));
    }

    /// <summary>
    /// Walks indices from last to first. For each index whose file name, queried with code 214,
    /// matches a show, it sends 104 to the display window with that index. An empty list gives -1
    /// and nothing is sent.
    /// </summary>
    public static unsafe void RefreshItems()
    {
        HWND__* hwnd = GetDisplayWindow();
        int num = GetListCount() - 1;
        int num2 = num;
        if (num2 >= 0)
        {
            do
            {
                if (HasMatchingFile((char*)SendMessage(cdm(), 1024u, (uint)num2, 214)))
                {
                    SendMessage(hwnd, 1024u, 104u, num2);
                }

                num2--;
            }
            while (num2 >= 0);
        }
    }

    public static unsafe bool HasMatchingFile(char* filename)
    {
        bool result;
        // A null name matches nothing. Otherwise aou is tried first, then aot, and either match is
        // enough.
        if (((nint)filename == 0L) ? true : false)
        {
            result = false;
        }
        else
        {
            cShow* ptr = (cShow*)aou;
            cShow* ptr2 = (cShow*)aot;
            if (ptr != null && coh(ptr, filename) != null)
            {
                result = true;
            }
            else
            {
                if (ptr2 != null && coh(ptr2, filename) != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
        }

        return result;
    }

    public static void SetEnable(bool enable)
    {
        aom = enable;
    }

    public static void IncrementAor()
    {
        aor++;
    }

    public static void DecrementAor()
    {
        aor--;
    }

    public static unsafe tImageData* LoadImageData(tImageData* b, void* filedata, int dataLength)
    {
        // The pixel field is cleared first so that the loop below can stop at the first loader
        // that produces data.
        ResetImageData(b);
        uint num = GetImageLoaderServiceType();
        uint num2 = GetServiceTypeCount(apb, num);
        int num3 = 0;
        if ((uint)num3 < num2)
        {
            // Goes through factories in order until one fills the pixel pointer or all have been
            // tried. With no factories, nothing is tried and the fields stay zero.
            while (*(int*)(checked(unchecked((nint)b) + 8L)) == 0)
            {
                waServiceFactory* ptr = GetServiceFactory(apb, num, (uint)num3);
                if (ptr != null)
                {
                    // Each interface is released right after its test and load, whether or not it
                    // produced an image.
                    svc_imageLoader* ptr2 = (svc_imageLoader*)CreateServiceInterface(ptr, 1);
                    if (TestImageLoaderSupport(ptr2, filedata, dataLength) != 0)
                    {
                        *(int*)(checked(unchecked((nint)b) + 8L)) = (int)LoadImageWithParams(ptr2, filedata, dataLength, (int*)b, (int*)(checked(unchecked((nint)b) + 4L)), null);
                    }

                    ReleaseServiceInterface(ptr, (void*)ptr2);
                }

                if (checked(++num3 >= unchecked((int)num2)))
                {
                    break;
                }
            }
        }

        return b;
    }

    public static unsafe void ReleaseImageData(tImageData* image)
    {
        // Only memory that is actually set is given back to the memory manager apa. Width and
        // height are cleared in every case.
        uint num = (uint)(*(int*)(checked(unchecked((nint)image) + 8L)));
        if (num != 0)
        {
            FreeServiceMemory(apa, (void*)num);
            *(int*)(checked(unchecked((nint)image) + 8L)) = 0;
        }

        *(int*)image = 0;
        *(int*)(checked(unchecked((nint)image) + 4L)) = 0;
    }

    public static unsafe uint GetHistoryCountFromRange(std.HistoryList* b)
    {
        // Entries are 192 bytes each, laid out from the start pointer at 12 to the end pointer at
        // 16. A gap of 576 bytes gives a count of 3.
        uint result = (uint)((*(int*)((nint)b + 16) - *(int*)((nint)b + 12)) / 192);
        return result;
    }

    public static unsafe void DisposeFn(std.fn* b)
    {
        DisposeFt((std.ft*)b);
    }

    public static unsafe void DisposeFr(std.fr* b)
    {
        cev((std.gc*)b);
    }

    public static unsafe void DisposeFt(std.ft* b)
    {
        DisposeFv((std.MapRoot*)b);
    }

    public static unsafe void DisposeFv(std.MapRoot* b)
    {
        cer((std.gb*)b);
    }

    public static unsafe std.ComparatorBase* AssignFh(std.ComparatorBase* b, std.ComparatorBase* h)
    {
        return b;
    }

    public static unsafe std.NodeTree.EpEquality* CopyEpEqFromIndex(std.NodeTree* b, std.NodeTree.EpEquality* h)
    {
        // Builds the iterator from the node found through the first link of the head at offset 20.
        // CopyEpEqAtBase uses the head itself.
        InitIterator(h, (std.MapRoot._Node*)*(int*)NextLink((std.MapRoot._Node*)*(int*)((nint)b + 20)), b);
        return h;
    }

    public static unsafe std.NodeTree.EpEquality* CopyEpEqAtBase(std.NodeTree* b, std.NodeTree.EpEquality* h)
    {
        InitIterator(h, (std.MapRoot._Node*)*(int*)((nint)b + 20), b);
        return h;
    }

    public static unsafe void ClearEp(std.NodeTree* b)
    {
        // Clears the elements first, then frees the head node through the allocator at offset 8
        // and clears the head field.
        ClearList(b);
        FreeNode((std.NodeRebindBase*)((nint)b + 8), (std.MapRoot._Node*)*(int*)((nint)b + 20), 1u);
        *(int*)((nint)b + 20) = 0;
    }

    public static unsafe bool InitHistoryCapacity(std.HistoryList* b, uint _Capacity)
    {
        *(int*)(checked(unchecked((nint)b) + 12L)) = 0;
        *(int*)(checked(unchecked((nint)b) + 16L)) = 0;
        *(int*)(checked(unchecked((nint)b) + 20L)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            // A capacity above GetMaxSize goes to cff before anything is allocated.
            if (GetMaxSize(b) < _Capacity)
            {
                cff();
            }

            cShowHistory.cShowHistoryItem* ptr = AllocateBlock((std.AllocatorWrapper*)(checked(unchecked((nint)b) + 8L)), _Capacity);
            *(int*)(checked(unchecked((nint)b) + 12L)) = (int)ptr;
            *(int*)(checked(unchecked((nint)b) + 16L)) = (int)ptr;
            *(int*)((nint)b + 20) = (int)((int)_Capacity * 192 + (nint)ptr);

            result = true;
        }

        return result;
    }
}
