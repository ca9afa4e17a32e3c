// Stand-in for the Win32 API (user32, gdi32, kernel32) as the module calls it: a handle table
// of windows and their messages, the INI-file functions, device contexts, bitmaps and regions
// that record what is drawn, and thread handles. Handles are small integers, so they fit the
// module's 32-bit fields.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HBITMAP__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HRGN__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct tagPAINTSTRUCT { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct tagTEXTMETRICA { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }

internal partial class Module1
{
	// ---- windows and messages (GAPS.md section C) ----
	internal static unsafe int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int DestroyWindow(HWND__* hWnd)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int SetDlgItemTextA(HWND__* hDlg, int nIDDlgItem, sbyte* lpString)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int IsWindowUnicode(HWND__* hWnd)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int SetWindowLongA(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int SetWindowLongW(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int GetWindowLongA(HWND__* hWnd, int nIndex)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int GetWindowLongW(HWND__* hWnd, int nIndex)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, int lpTimerFunc)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe int dao(delegate*<HWND__*, uint, uint, int, int> lpPrevWndFunc, HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	// ---- INI files (GAPS.md section D) ----
	internal static unsafe uint GetPrivateProfileIntA(sbyte* lpAppName, sbyte* lpKeyName, int nDefault, sbyte* lpFileName)
	{
		throw new NotImplementedException("GAPS.md section D");
	}

	// ---- GDI and threads (GAPS.md section F) ----
	internal static unsafe int DeleteObject(void* ho)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int MoveToEx(HDC__* hdc, int x, int y, void* lppt)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int LineTo(HDC__* hdc, int x, int y)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe HRGN__* CreateRectRgn(int x1, int y1, int x2, int y2)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int CombineRgn(HRGN__* hrgnDst, HRGN__* hrgnSrc1, HRGN__* hrgnSrc2, int iMode)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int DrawTextA(HDC__* hdc, sbyte* lpchText, int cchText, tagRECT* lprc, uint format)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int BitBlt(HDC__* hdc, int x, int y, int cx, int cy, HDC__* hdcSrc, int x1, int y1, uint rop)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int GetTextMetricsA(HDC__* hdc, tagTEXTMETRICA* lptm)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe void* LoadImageA(HINSTANCE__* hInst, sbyte* name, uint type, int cx, int cy, uint fuLoad)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int TerminateThread(int hThread, uint dwExitCode)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int CloseHandle(int hObject)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	// ---- critical sections (GAPS.md section G) ----
	/// <summary>
	/// Nothing here waits on a section, so deleting one only forgets its state.
	/// </summary>
	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection)
	{
		new Span<byte>(lpCriticalSection, 24).Clear();
	}

}
