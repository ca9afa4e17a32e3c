// Stand-in for the Win32 API (user32, gdi32, kernel32) as the module calls it: a handle table
// of windows and their messages, the INI-file functions, device contexts, bitmaps and regions
// that record what is drawn, and thread handles. Handles are small integers, so they fit the
// module's 32-bit fields.
using System;
using System.Collections.Generic;
using System.IO;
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
	/// <summary>
	/// One window of the table: its procedure, window longs, text, child windows by id, character
	/// set, repaints and timers.
	/// </summary>
	internal sealed unsafe class Window
	{
		internal delegate*<HWND__*, uint, uint, int, int> Procedure;
		internal nint Parent;
		internal int Id;
		internal bool Unicode;
		internal string Text;
		internal int Repaints;
		internal int LastErase;
		internal readonly Dictionary<int, int> Longs = new Dictionary<int, int>();
		internal readonly Dictionary<int, nint> Children = new Dictionary<int, nint>();
		internal readonly Dictionary<uint, uint> Timers = new Dictionary<uint, uint>();
	}

	internal static readonly Dictionary<nint, Window> windows = new Dictionary<nint, Window>();
	internal static readonly Queue<(nint Window, uint Msg, uint WParam, int LParam)> postedMessages = new Queue<(nint, uint, uint, int)>();
	internal static readonly List<(string Text, string Caption)> messageBoxes = new List<(string, string)>();
	static int lastWindow = 0x100;

	/// <summary>
	/// Creates a window, or with a parent a child control with the given id.
	/// </summary>
	internal static unsafe HWND__* MakeWindow(delegate*<HWND__*, uint, uint, int, int> procedure, HWND__* parent = null, int id = 0, bool unicode = false)
	{
		lastWindow += 4;
		windows[lastWindow] = new Window { Procedure = procedure, Parent = (nint)parent, Id = id, Unicode = unicode };
		if (parent != null)
		{
			windows[(nint)parent].Children[id] = lastWindow;
		}
		return (HWND__*)lastWindow;
	}

	internal static unsafe int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		if (!windows.TryGetValue((nint)hWnd, out Window window) || window.Procedure == null)
		{
			return 0;
		}
		return window.Procedure(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Queues the message for PumpMessages; a null window posts to the thread's queue.
	/// </summary>
	internal static unsafe int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		if (hWnd != null && !windows.ContainsKey((nint)hWnd))
		{
			return 0;
		}
		postedMessages.Enqueue(((nint)hWnd, Msg, wParam, lParam));
		return 1;
	}

	/// <summary>
	/// Delivers the queued messages in order, as a message loop would, and returns how many.
	/// </summary>
	internal static unsafe int PumpMessages()
	{
		int count = 0;
		while (postedMessages.TryDequeue(out (nint Window, uint Msg, uint WParam, int LParam) message))
		{
			SendMessageA((HWND__*)message.Window, message.Msg, message.WParam, message.LParam);
			count++;
		}
		return count;
	}

	internal static unsafe int dao(delegate*<HWND__*, uint, uint, int, int> lpPrevWndFunc, HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return lpPrevWndFunc(hWnd, Msg, wParam, lParam);
	}

	internal static unsafe int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
	{
		messageBoxes.Add((new string(lpText), new string(lpCaption)));
		return 1;
	}

	internal static unsafe int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase)
	{
		if (!windows.TryGetValue((nint)hWnd, out Window window))
		{
			return 0;
		}
		window.Repaints++;
		window.LastErase = bErase;
		return 1;
	}

	/// <summary>
	/// Removes the window and its children from the table.
	/// </summary>
	internal static unsafe int DestroyWindow(HWND__* hWnd)
	{
		if (!windows.Remove((nint)hWnd, out Window window))
		{
			return 0;
		}
		foreach (nint child in window.Children.Values)
		{
			DestroyWindow((HWND__*)child);
		}
		if (windows.TryGetValue(window.Parent, out Window parent))
		{
			parent.Children.Remove(window.Id);
		}
		return 1;
	}

	internal static unsafe HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem)
	{
		return windows.TryGetValue((nint)hDlg, out Window window) && window.Children.TryGetValue(nIDDlgItem, out nint child) ? (HWND__*)child : null;
	}

	internal static unsafe int SetDlgItemTextA(HWND__* hDlg, int nIDDlgItem, sbyte* lpString)
	{
		HWND__* item = GetDlgItem(hDlg, nIDDlgItem);
		if (item == null)
		{
			return 0;
		}
		windows[(nint)item].Text = new string(lpString);
		return 1;
	}

	internal static unsafe int IsWindowUnicode(HWND__* hWnd)
	{
		return windows.TryGetValue((nint)hWnd, out Window window) && window.Unicode ? 1 : 0;
	}

	/// <summary>
	/// GWLP_WNDPROC (-4) swaps the window procedure; other indexes set a window long. Either way
	/// the previous value is returned.
	/// </summary>
	internal static unsafe nint SetWindowLongPtrA(HWND__* hWnd, int nIndex, nint dwNewLong)
	{
		if (nIndex != -4)
		{
			return SetWindowLongA(hWnd, nIndex, (int)dwNewLong);
		}
		Window window = windows[(nint)hWnd];
		nint previous = (nint)window.Procedure;
		window.Procedure = (delegate*<HWND__*, uint, uint, int, int>)dwNewLong;
		return previous;
	}

	internal static unsafe int SetWindowLongA(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		if (!windows.TryGetValue((nint)hWnd, out Window window))
		{
			return 0;
		}
		window.Longs.TryGetValue(nIndex, out int previous);
		window.Longs[nIndex] = dwNewLong;
		return previous;
	}

	internal static unsafe int SetWindowLongW(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		return SetWindowLongA(hWnd, nIndex, dwNewLong);
	}

	internal static unsafe int GetWindowLongA(HWND__* hWnd, int nIndex)
	{
		return windows.TryGetValue((nint)hWnd, out Window window) && window.Longs.TryGetValue(nIndex, out int value) ? value : 0;
	}

	internal static unsafe int GetWindowLongW(HWND__* hWnd, int nIndex)
	{
		return GetWindowLongA(hWnd, nIndex);
	}

	internal static unsafe uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, int lpTimerFunc)
	{
		if (!windows.TryGetValue((nint)hWnd, out Window window))
		{
			return 0u;
		}
		window.Timers[nIDEvent] = uElapse;
		return nIDEvent;
	}

	// ---- INI files (GAPS.md section D) ----
	/// <summary>
	/// The integer the value of key in [section] of the file starts with, else nDefault. Names
	/// match without regard to case.
	/// </summary>
	internal static unsafe uint GetPrivateProfileIntA(sbyte* lpAppName, sbyte* lpKeyName, int nDefault, sbyte* lpFileName)
	{
		List<string> lines = ReadProfile(lpFileName);
		int at = FindProfileKey(lines, new string(lpAppName), new string(lpKeyName), out _);
		if (at < 0)
		{
			return (uint)nDefault;
		}
		string value = lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
		int length = value.StartsWith('-') ? 1 : 0;
		while (length < value.Length && char.IsAsciiDigit(value[length]))
		{
			length++;
		}
		int.TryParse(value.AsSpan(0, length), out int result);
		return (uint)result;
	}

	/// <summary>
	/// Sets key=text in [section] of the file, adding the key, the section and the file as needed.
	/// </summary>
	internal static unsafe int WritePrivateProfileStringA(sbyte* lpAppName, sbyte* lpKeyName, sbyte* lpString, sbyte* lpFileName)
	{
		List<string> lines = ReadProfile(lpFileName);
		string section = new string(lpAppName);
		string key = new string(lpKeyName);
		int at = FindProfileKey(lines, section, key, out int end);
		string line = key + "=" + new string(lpString);
		if (at >= 0)
		{
			lines[at] = line;
		}
		else
		{
			if (end < 0)
			{
				lines.Add("[" + section + "]");
				end = lines.Count;
			}
			lines.Insert(end, line);
		}
		File.WriteAllLines(new string(lpFileName), lines);
		return 1;
	}

	static unsafe List<string> ReadProfile(sbyte* lpFileName)
	{
		string path = new string(lpFileName);
		return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
	}

	/// <summary>
	/// The line of key in [section], else -1; end is the line after the section's last entry, -1
	/// when the section is missing.
	/// </summary>
	static int FindProfileKey(List<string> lines, string section, string key, out int end)
	{
		end = -1;
		bool inside = false;
		for (int i = 0; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.StartsWith('['))
			{
				inside = line.Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase);
				if (inside)
				{
					end = i + 1;
				}
			}
			else if (inside && line.Length > 0)
			{
				int equals = line.IndexOf('=');
				if (equals >= 0 && line.AsSpan(0, equals).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
				end = i + 1;
			}
		}
		return -1;
	}

	// ---- GDI and threads (GAPS.md section F) ----
	/// <summary>
	/// A device context: its pen position, the segments LineTo drew, the texts DrawTextA drew, the
	/// BitBlt copies made into it, and the bitmap selected into it.
	/// </summary>
	internal sealed class DeviceContext
	{
		internal int PenX;
		internal int PenY;
		internal nint Bitmap;
		internal readonly List<(int X1, int Y1, int X2, int Y2)> Segments = new List<(int, int, int, int)>();
		internal readonly List<string> Texts = new List<string>();
		internal readonly List<(int X, int Y, int Width, int Height, nint Source, int SourceX, int SourceY, uint Rop)> Copies = new List<(int, int, int, int, nint, int, int, uint)>();
	}

	internal sealed class Bitmap
	{
		internal readonly int Width;
		internal readonly int Height;
		internal readonly int[] Pixels;

		internal Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
			Pixels = new int[width * height];
		}
	}

	/// <summary>
	/// A rectangular region and each rectangle combined into it, with the mode.
	/// </summary>
	internal sealed class Region
	{
		internal (int Left, int Top, int Right, int Bottom) Bounds;
		internal readonly List<((int Left, int Top, int Right, int Bottom) Rect, int Mode)> Combined = new List<((int, int, int, int), int)>();
	}

	internal sealed class ThreadState
	{
		internal bool Ended;
	}

	/// <summary>
	/// The GDI objects by handle: DCs, bitmaps, regions, and brushes (a brush is its colour).
	/// </summary>
	internal static readonly Dictionary<nint, object> gdiObjects = new Dictionary<nint, object>();
	internal static readonly Dictionary<int, ThreadState> threads = new Dictionary<int, ThreadState>();
	static readonly Dictionary<(nint, nint), nint> sharedImages = new Dictionary<(nint, nint), nint>();
	static int lastHandle = 0x10000;

	static unsafe void* AddGdiObject(object value)
	{
		lastHandle += 4;
		gdiObjects[lastHandle] = value;
		return (void*)lastHandle;
	}

	static unsafe T GdiObject<T>(void* handle) where T : class
	{
		return gdiObjects.TryGetValue((nint)handle, out object value) ? value as T : null;
	}

	internal static unsafe HDC__* CreateCompatibleDC(HDC__* hdc)
	{
		return (HDC__*)AddGdiObject(new DeviceContext());
	}

	internal static unsafe int DeleteDC(HDC__* hdc)
	{
		return DeleteObject(hdc);
	}

	internal static unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* hdc, int cx, int cy)
	{
		return (HBITMAP__*)AddGdiObject(new Bitmap(cx, cy));
	}

	internal static unsafe void* CreateSolidBrush(uint color)
	{
		return AddGdiObject(color);
	}

	/// <summary>
	/// Only bitmaps are selected here: the bitmap goes into the DC and the one it replaces is
	/// answered.
	/// </summary>
	internal static unsafe void* SelectObject(HDC__* hdc, void* h)
	{
		DeviceContext dc = GdiObject<DeviceContext>(hdc);
		nint previous = dc.Bitmap;
		dc.Bitmap = (nint)h;
		return (void*)previous;
	}

	/// <summary>
	/// Fills a BITMAP (width 4, height 8, bytes per row 12, planes 16, bits per pixel 18) and
	/// answers its size, or 0 for anything but a bitmap.
	/// </summary>
	internal static unsafe int GetObjectA(void* h, int c, void* pv)
	{
		Bitmap bitmap = GdiObject<Bitmap>(h);
		if (bitmap == null)
		{
			return 0;
		}
		new Span<byte>(pv, 24).Clear();
		*(int*)((nint)pv + 4) = bitmap.Width;
		*(int*)((nint)pv + 8) = bitmap.Height;
		*(int*)((nint)pv + 12) = bitmap.Width * 4;
		*(ushort*)((nint)pv + 16) = 1;
		*(ushort*)((nint)pv + 18) = 32;
		return 24;
	}

	internal static unsafe int DeleteObject(void* ho)
	{
		return gdiObjects.Remove((nint)ho) ? 1 : 0;
	}

	internal static unsafe int MoveToEx(HDC__* hdc, int x, int y, void* lppt)
	{
		DeviceContext dc = GdiObject<DeviceContext>(hdc);
		if (dc == null)
		{
			return 0;
		}
		if (lppt != null)
		{
			*(int*)lppt = dc.PenX;
			*(int*)((nint)lppt + 4) = dc.PenY;
		}
		dc.PenX = x;
		dc.PenY = y;
		return 1;
	}

	/// <summary>
	/// Draws from the pen position up to, not including, the point, and moves the pen there.
	/// </summary>
	internal static unsafe int LineTo(HDC__* hdc, int x, int y)
	{
		DeviceContext dc = GdiObject<DeviceContext>(hdc);
		if (dc == null)
		{
			return 0;
		}
		dc.Segments.Add((dc.PenX, dc.PenY, x, y));
		dc.PenX = x;
		dc.PenY = y;
		return 1;
	}

	internal static unsafe HRGN__* CreateRectRgn(int x1, int y1, int x2, int y2)
	{
		Region region = new Region();
		region.Bounds = (x1, y1, x2, y2);
		return (HRGN__*)AddGdiObject(region);
	}

	/// <summary>
	/// Records hrgnSrc2's rectangle and the mode in hrgnDst. No shape is kept, so a success answers
	/// COMPLEXREGION (3); an unknown region answers ERROR (0).
	/// </summary>
	internal static unsafe int CombineRgn(HRGN__* hrgnDst, HRGN__* hrgnSrc1, HRGN__* hrgnSrc2, int iMode)
	{
		Region destination = GdiObject<Region>(hrgnDst);
		Region second = GdiObject<Region>(hrgnSrc2);
		if (destination == null || GdiObject<Region>(hrgnSrc1) == null || second == null)
		{
			return 0;
		}
		destination.Combined.Add((second.Bounds, iMode));
		return 3;
	}

	/// <summary>
	/// Records the text (cchText -1: up to its NUL) and answers its height, one 16-pixel line.
	/// </summary>
	internal static unsafe int DrawTextA(HDC__* hdc, sbyte* lpchText, int cchText, tagRECT* lprc, uint format)
	{
		DeviceContext dc = GdiObject<DeviceContext>(hdc);
		if (dc == null)
		{
			return 0;
		}
		dc.Texts.Add(cchText == -1 ? new string(lpchText) : new string(lpchText, 0, cchText));
		return 16;
	}

	/// <summary>
	/// Records the copy in hdc; when both DCs hold a bitmap, the pixels inside both are copied
	/// (every copy here is SRCCOPY).
	/// </summary>
	internal static unsafe int BitBlt(HDC__* hdc, int x, int y, int cx, int cy, HDC__* hdcSrc, int x1, int y1, uint rop)
	{
		DeviceContext dc = GdiObject<DeviceContext>(hdc);
		DeviceContext source = GdiObject<DeviceContext>(hdcSrc);
		if (dc == null || source == null)
		{
			return 0;
		}
		dc.Copies.Add((x, y, cx, cy, (nint)hdcSrc, x1, y1, rop));
		Bitmap to = GdiObject<Bitmap>((void*)dc.Bitmap);
		Bitmap from = GdiObject<Bitmap>((void*)source.Bitmap);
		for (int row = 0; to != null && from != null && row < cy; row++)
		{
			for (int column = 0; column < cx; column++)
			{
				int tx = x + column, ty = y + row, fx = x1 + column, fy = y1 + row;
				if ((uint)tx < (uint)to.Width && (uint)ty < (uint)to.Height && (uint)fx < (uint)from.Width && (uint)fy < (uint)from.Height)
				{
					to.Pixels[ty * to.Width + tx] = from.Pixels[fy * from.Width + fx];
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Every DC draws with one fixed font: 16 pixels high (ascent 13, descent 3), 8 wide, normal
	/// weight, fixed pitch in the modern family.
	/// </summary>
	internal static unsafe int GetTextMetricsA(HDC__* hdc, tagTEXTMETRICA* lptm)
	{
		if (GdiObject<DeviceContext>(hdc) == null)
		{
			return 0;
		}
		new Span<byte>(lptm, 56).Clear();
		*(int*)lptm = 16;
		*(int*)((nint)lptm + 4) = 13;
		*(int*)((nint)lptm + 8) = 3;
		*(int*)((nint)lptm + 20) = 8;
		*(int*)((nint)lptm + 24) = 8;
		*(int*)((nint)lptm + 28) = 400;
		*(byte*)((nint)lptm + 51) = 0x30;
		return 1;
	}

	/// <summary>
	/// The module's art is not here, so a bitmap (type 0) by integer resource id answers a blank
	/// placeholder, cx by cy or 16 by 16 when they are 0; anything else is not found. With
	/// LR_SHARED (32768) a resource loaded again answers the handle of its first load, which the
	/// system owns.
	/// </summary>
	internal static unsafe void* LoadImageA(HINSTANCE__* hInst, sbyte* name, uint type, int cx, int cy, uint fuLoad)
	{
		if (type != 0u || (nint)name > 0xFFFF)
		{
			return null;
		}
		bool shared = (fuLoad & 32768u) != 0;
		if (shared && sharedImages.TryGetValue(((nint)hInst, (nint)name), out nint image))
		{
			return (void*)image;
		}
		void* bitmap = AddGdiObject(new Bitmap(cx != 0 ? cx : 16, cy != 0 ? cy : 16));
		if (shared)
		{
			sharedImages[((nint)hInst, (nint)name)] = (nint)bitmap;
		}
		return bitmap;
	}

	/// <summary>
	/// A running thread's handle, as CreateThread would give.
	/// </summary>
	internal static int MakeThread()
	{
		lastHandle += 4;
		threads[lastHandle] = new ThreadState();
		return lastHandle;
	}

	internal static unsafe int TerminateThread(int hThread, uint dwExitCode)
	{
		if (!threads.TryGetValue(hThread, out ThreadState thread))
		{
			return 0;
		}
		thread.Ended = true;
		return 1;
	}

	internal static unsafe int CloseHandle(int hObject)
	{
		return threads.Remove(hObject) ? 1 : 0;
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
