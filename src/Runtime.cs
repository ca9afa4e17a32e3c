using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace c
{
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct LanguageSupport { }
	internal static class ThisModule { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
	internal struct Progress
	{
		internal enum State { }
	}
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NativeHandleSlot { }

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

	internal static unsafe void _exit_callback()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void _app_exit_callback()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe int _atexit_m_appdomain(delegate*<void> func)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe bool bxr()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe bool bxs()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void bxv()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void byj(c.LanguageSupport* b)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void bym()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void byz(object value)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe object bza()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void bzb()
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void dbn(string message, Exception innerException)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void dbp(Exception innerException, Exception nestedException)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void dbq(EventHandler handler)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void dbx(int _Kind)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void dby(int _Kind)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

	internal static unsafe void cad(std._Fac_node* b)
	{
		throw new NotImplementedException("GAPS.md section B");
	}

}
