using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace c
{
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct LanguageSupport { }
	internal static class ThisModule { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
	internal struct Progress
	{
		internal enum State { }
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct NativeHandleSlot { }

internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
	internal static unsafe delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;
	internal static int xr;
	internal static c.Progress.State xu;
	internal static bool xw;
	internal static c.Progress.State xz;
	internal static int yb;
	internal static c.Progress.State ye;
	internal static c.Progress.State yh;
	internal static bool yj;
	internal static bool yk;
	internal static bool yl;
	internal static int ym;
	internal static bool yu;
	internal static uint yy;
	internal static unsafe delegate*<void>* yz;
	internal static unsafe delegate*<void>* za;
	internal static unsafe void* zb;
	internal static int zc;
	// The head of the registered locale facets.
	internal static unsafe std._Fac_node* aav;

	static readonly ConcurrentDictionary<int, object> lockitLocks = new ConcurrentDictionary<int, object>();

	/// <summary>
	/// The module constructor: runs the load stages once, when the assembly is loaded.
	/// </summary>
	[ModuleInitializer]
	internal static unsafe void StartModule()
	{
		c.LanguageSupport* support = (c.LanguageSupport*)@new(8u);
		InitHandleSlot(support);
		try
		{
			LoadModuleSafely(support);
		}
		finally
		{
			FreeHandleSlot(support);
			delete(support);
		}
	}

	internal static unsafe void _exit_callback()
	{
		RunExitList(ref yz, ref za);
	}

	internal static unsafe void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	/// <summary>
	/// Runs an exit list last-first, then frees it and gives back its hold on the store. A list
	/// that was never set up (or is already freed) is null.
	/// </summary>
	static unsafe void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		if (begin == null)
		{
			return;
		}
		delegate*<void>* first = (delegate*<void>*)_decode_pointer(begin);
		delegate*<void>* last = (delegate*<void>*)_decode_pointer(end);
		try
		{
			while (last > first)
			{
				last--;
				((delegate*<void>)_decode_pointer(*last))();
			}
		}
		finally
		{
			Marshal.FreeHGlobal((nint)first);
			begin = null;
			end = null;
			ReleaseStoreRefCount();
		}
	}

	internal static unsafe int _atexit_m_appdomain(delegate*<void> func)
	{
		if (__onexitbegin_app_domain == null)
		{
			return -1;
		}
		byte* first = (byte*)_decode_pointer(__onexitbegin_app_domain);
		byte* end = (byte*)_decode_pointer(__onexitend_app_domain);
		// The size counts the 4-byte entries of the 32-bit list (128 bytes for 32); an entry here
		// takes 8 bytes.
		if (end - first + sizeof(delegate*<void>) > __exit_list_size_app_domain * 4)
		{
			byte* grown = (byte*)Marshal.ReAllocHGlobal((nint)first, (nint)(__exit_list_size_app_domain * 8));
			end = grown + (end - first);
			first = grown;
			__exit_list_size_app_domain *= 2;
		}
		*(delegate*<void>*)end = (delegate*<void>)_encode_pointer(func);
		__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(first);
		__onexitend_app_domain = (delegate*<void>*)_encode_pointer(end + sizeof(delegate*<void>));
		return 0;
	}

	/// <summary>
	/// Whether the module has per-process start-up work.
	/// </summary>
	internal static unsafe bool bxr()
	{
		return true;
	}

	/// <summary>
	/// Whether the module has native start-up work.
	/// </summary>
	internal static unsafe bool bxs()
	{
		return true;
	}

	/// <summary>
	/// Native start-up. The module has no native initialisers, so the initializing stage ends at once.
	/// </summary>
	internal static unsafe void bxv()
	{
		__native_startup_state = __enative_startup_state.__initializing;
		__native_startup_state = __enative_startup_state.__initialized;
		yu = true;
		yl = true;
	}

	internal static unsafe void byj(c.LanguageSupport* b)
	{
		yk = true;
		OnDefaultAppDomainLoadFailed(b);
		_initatexit_m();
		yj = true;
		_initatexit_app_domain();
		yb = 1;
		OnUnloadRegistrationFailed(b);
	}

	internal static unsafe void bym()
	{
		OnProcessExit(null);
	}

	internal static unsafe void byz(object value)
	{
		if (zb == null)
		{
			zb = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(value));
		}
		else
		{
			GCHandle handle = GCHandle.FromIntPtr((nint)zb);
			handle.Target = value;
		}
	}

	internal static unsafe object bza()
	{
		return zb == null ? null : GCHandle.FromIntPtr((nint)zb).Target;
	}

	internal static unsafe void bzb()
	{
		GCHandle.FromIntPtr((nint)zb).Free();
		zb = null;
	}

	internal static unsafe void dbn(string message, Exception innerException)
	{
		throw new InvalidOperationException(message, innerException);
	}

	/// <summary>
	/// A failure while handling a failure: the first is the inner exception, the second is kept
	/// under "NestedException" in Data.
	/// </summary>
	internal static unsafe void dbp(Exception innerException, Exception nestedException)
	{
		InvalidOperationException ex = new InvalidOperationException("A second failure happened while handling the failure to load the module.", innerException);
		ex.Data["NestedException"] = nestedException;
		throw ex;
	}

	internal static unsafe void dbq(EventHandler handler)
	{
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	internal static unsafe void dbx(int _Kind)
	{
		Monitor.Enter(lockitLocks.GetOrAdd(_Kind, kind => new object()));
	}

	internal static unsafe void dby(int _Kind)
	{
		Monitor.Exit(lockitLocks.GetOrAdd(_Kind, kind => new object()));
	}

	/// <summary>
	/// The facet node's destructor: drops one reference of its facet (count at offset 4) and
	/// deletes the facet when none is left.
	/// </summary>
	internal static unsafe void cad(std._Fac_node* b)
	{
		std.locale.facet* facet = (std.locale.facet*)*(int*)((nint)b + 4);
		*(int*)((nint)facet + 4) -= 1;
		if (*(int*)((nint)facet + 4) == 0)
		{
			delete(facet);
		}
	}
}
