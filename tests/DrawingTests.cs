/*
 * Drives the drawing, panel, finder-status and window-hook helpers against the in-memory
 * gdiObjects and windows tables, which record drawn segments, copies, texts, timers and repaints.
 * The tests build native layouts by writing ints at fixed offsets and also set Module1's shared
 * statics. Each test therefore assigns every static it relies on before use.
 */
using System;
using Xunit;
using static Module1;
using static cShowFinder.eStatus;

public unsafe class DrawingTests
{
	static int* Rect(int left, int top, int right, int bottom)
	{
		int* rect = (int*)@new(16);
		rect[0] = left;
		rect[1] = top;
		rect[2] = right;
		rect[3] = bottom;
		return rect;
	}

	static T Gdi<T>(void* handle)
	{
		// gdiObjects maps a handle value to the object behind it; the cast throws if the handle is
		// of another kind.
		return (T)gdiObjects[(nint)handle];
	}

	/// <summary>
	/// A panel (window at 4) and an item in aou showing it.
	/// </summary>
	static cDisplayPanel* Panel(HWND__* window)
	{
		// Both offsets match the native layouts, with the panel's window and the item's panel
		// pointer each at 4; aou is overwritten, so the newest panel is the one the refresh code
		// sees.
		int* panel = (int*)@new(12);
		panel[1] = (int)window;
		int* item = (int*)@new(8);
		item[1] = (int)panel;
		aou = (cPanelableItem*)item;
		return (cDisplayPanel*)panel;
	}

	[Fact]
	public void DrawingHelpersDrawAndRecord()
	{
		HDC__* hdc = CreateCompatibleDC(null);
		WADlg_dotLine(hdc, 5, 3, 6, 1);
		WADlg_dotLine(hdc, 2, 8, 5, 0);
		Assert.Equal(new[] { (5, 4, 5, 5), (5, 6, 5, 7), (2, 8, 3, 8), (4, 8, 5, 8) }, Gdi<DeviceContext>(hdc).Segments);

		int* a = Rect(0, 0, 10, 10);
		// Shared edges count as overlap: (10,10) is common to both rects, so 1, while a rect
		// starting at x 11 leaves a gap, so 0.
		Assert.Equal(1, RectsOverlap((tagRECT*)a, (tagRECT*)Rect(10, 10, 20, 20)));
		Assert.Equal(1, RectsOverlap((tagRECT*)a, (tagRECT*)Rect(-5, 2, 15, 4)));
		Assert.Equal(0, RectsOverlap((tagRECT*)a, (tagRECT*)Rect(11, 0, 20, 10)));
		int* paint = (int*)@new(64);
		// rcPaint starts at the third int of PAINTSTRUCT, after hdc and fErase, so the paint area
		// is (10,10)-(20,20).
		paint[2] = 10;
		paint[3] = 10;
		paint[4] = 20;
		paint[5] = 20;
		Assert.True(IsRectInside((tagPAINTSTRUCT*)paint, (tagRECT*)a));
		Assert.False(IsRectInside((tagPAINTSTRUCT*)paint, (tagRECT*)Rect(0, 0, 9, 30)));
		int* size = Rect(3, 4, 13, 24);
		ConvertRectToSize((tagRECT*)size);
		Assert.Equal(new[] { 0, 0, 10, 20 }, new Span<int>(size, 4).ToArray());
		int* child = Rect(5, 5, 25, 15);
		// The 20 by 10 child is centred in the 100 by 50 parent at (10,20): left 10 + (100 - 20) /
		// 2 = 50, top 20 + (50 - 10) / 2 = 40.
		CenterRectInParent((tagRECT*)Rect(10, 20, 110, 70), (tagRECT*)child);
		Assert.Equal(new[] { 50, 40, 70, 50 }, new Span<int>(child, 4).ToArray());

		HRGN__* region = CreateRectRgn(0, 0, 100, 100);
		int objects = gdiObjects.Count;
		CombineRectRegion(region, 10, 20, 30, 40);
		Assert.Equal(((10, 20, 30, 40), 4), Assert.Single(Gdi<Region>(region).Combined));
		// The combine must leave no temporary region behind, so the handle count stays the same.
		Assert.Equal(objects, gdiObjects.Count);

		byte* panel = (byte*)@new(108);
		HDC__* memory = CreateCompatibleDC(null);
		*(int*)(panel + 104) = (int)memory;
		// The memory DC is read from offset 104 of the 108-byte panel and copied with SRCCOPY.
		PaintPanelBitmap((cShow.cShowPanel*)panel, hdc, (tagRECT*)Rect(0, 0, 4, 3));
		Assert.Equal((0, 0, 4, 3, (nint)memory, 0, 0, 0xCC0020u), Assert.Single(Gdi<DeviceContext>(hdc).Copies));

		fixed (byte* text = "Hello world\0"u8)
		{
			// A count of 5 draws only Hello and returns 16, the height GetTextMetrics reports; -1
			// draws up to the NUL.
			Assert.Equal(16, DrawText(hdc, (sbyte*)text, 5, (tagRECT*)a, 0u));
			DrawText(hdc, (sbyte*)text, -1, (tagRECT*)a, 0u);
		}
		Assert.Equal(new[] { "Hello", "Hello world" }, Gdi<DeviceContext>(hdc).Texts);
		int* metrics = (int*)@new(56);
		Assert.Equal(1, GetTextMetrics(hdc, (tagTEXTMETRICA*)metrics));
		// The first three TEXTMETRIC ints are height, ascent and descent, and 16 = 13 + 3.
		Assert.Equal(new[] { 16, 13, 3 }, new Span<int>(metrics, 3).ToArray());

		objects = gdiObjects.Count;
		HBITMAP__* loaded = LoadBitmapResource(null, null, 101);
		HBITMAP__* copy = LoadBitmapResource(null, hdc, 101);
		Assert.Equal(objects + 2, gdiObjects.Count);
		Assert.Equal(16, Gdi<Bitmap>(loaded).Width);
		Assert.Equal(16, Gdi<Bitmap>(copy).Height);
		HBITMAP__* art = CreateCompatibleBitmap(hdc, 2, 2);
		new[] { 1, 2, 3, 4 }.CopyTo(Gdi<Bitmap>(art).Pixels, 0);
		Assert.Equal(new[] { 1, 2, 3, 4 }, Gdi<Bitmap>(dac(hdc, art)).Pixels);
		Assert.True(dac(null, art) == null);

		bmq = MakeWindow(null);
		HWND__* window = bmq;
		void* bitmap = bma = CreateCompatibleBitmap(hdc, 1, 1);
		void* brush = blx = CreateSolidBrush(0u);
		// The second call must find the statics already null and free nothing twice.
		ReleaseGdiResources();
		ReleaseGdiResources();
		Assert.False(windows.ContainsKey((nint)window) || gdiObjects.ContainsKey((nint)bitmap) || gdiObjects.ContainsKey((nint)brush));
		Assert.True(bmq == null && bma == null && blx == null);
		apv = art;
		brush = apw = CreateSolidBrush(0u);
		WADlg_close();
		Assert.False(gdiObjects.ContainsKey((nint)art) || gdiObjects.ContainsKey((nint)brush));
		Assert.Equal(0, WADlg_initted());

		HWND__* panelWindow = MakeWindow(null);
		Panel(panelWindow);
		bmq = MakeWindow(null);
		StartRefreshTimer();
		// With a window in bmq the refresh is a timer with id 2 and a 33 ms period, and nothing
		// repaints yet; with bmq null the panel repaints at once.
		Assert.Equal(33u, windows[(nint)bmq].Timers[2u]);
		Assert.Equal(0, windows[(nint)panelWindow].Repaints);
		bmq = null;
		StartRefreshTimer();
		Assert.Equal(1, windows[(nint)panelWindow].Repaints);
		*(int*)((nint)aou + 4) = 0;
		StartRefreshTimer();
		Assert.Equal(1, windows[(nint)panelWindow].Repaints);

		HWND__* ansi = MakeWindow(null);
		HWND__* wide = MakeWindow(null, null, 0, true);
		SetWindowLongAuto(ansi, 8, 1234);
		SetWindowLongAuto(wide, 8, 5678);
		Assert.Equal(1234, GetWindowLongAuto(ansi, 8));
		Assert.Equal(5678, (int)GetShowPanel(wide));
	}

	[Fact]
	public void PanelsAndTheInfoDialog()
	{
		HWND__* window = MakeWindow(null);
		cDisplayPanel* panel = Panel(window);
		// SetVolume clamps to -1..1 and repaints once per call, three times in all.
		SetVolume(panel, 1.5f);
		Assert.Equal(1f, GetDisplayScale(panel));
		SetVolume(panel, -3f);
		Assert.Equal(-1f, GetDisplayScale(panel));
		SetVolume(panel, 0.25f);
		Assert.Equal(0.25f, GetDisplayScale(panel));
		Assert.Equal(3, windows[(nint)window].Repaints);

		HWND__* next = MakeWindow(null);
		// Replacing the window destroys the old one; ReleaseInfoPanel then destroys the new one
		// and leaves null.
		SetWindowHandle(panel, next);
		Assert.False(windows.ContainsKey((nint)window));
		Assert.True(GetPanelWindow(panel) == next);
		ReleaseInfoPanel((cInfoItem.cInfoDisplayPanel*)panel);
		Assert.False(windows.ContainsKey((nint)next));
		Assert.True(GetPanelWindow(panel) == null);

		HWND__* dialog = MakeWindow(null);
		MakeWindow(null, dialog, 1003);
		MakeWindow(null, dialog, 1004);
		byte* info = (byte*)@new(56);
		Narrow(info, "Morning");
		Narrow(info + 28, "Live at ten");
		// Message 273 leaves the controls empty; only 272 fills them from the two strings.
		InfoDialogProc(dialog, 273u, 0u, (int)info);
		Assert.Null(windows[(nint)GetDlgItem(dialog, 1003)].Text);
		InfoDialogProc(dialog, 272u, 0u, (int)info);
		Assert.Equal("Morning", windows[(nint)GetDlgItem(dialog, 1003)].Text);
		Assert.Equal("Live at ten", windows[(nint)GetDlgItem(dialog, 1004)].Text);

		cShow* first = (cShow*)@new(188);
		cShow* second = (cShow*)@new(188);
		bly = null;
		blz = null;
		SetCurrentShow(first);
		SetCurrentShow(second);
		// Setting the same show again changes nothing, so blz still holds first.
		SetCurrentShow(second);
		Assert.True(bly == second && blz == first);
	}

	/// <summary>
	/// A short narrow string: text inline at 4, length at 20, capacity 15 at 24.
	/// </summary>
	static void Narrow(byte* holder, string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			holder[4 + i] = (byte)text[i];
		}
		*(int*)(holder + 20) = text.Length;
		*(int*)(holder + 24) = 15;
	}

	[Fact]
	public void FinderStatusReachesTheDisplay()
	{
		Winamp.Create();
		Winamp.LoadPlugin();
		aou = null;
		aot = null;
		SetEnable(true);
		postedMessages.Clear();
		HWND__* window = MakeWindow(null);
		bmq = window;
		cShowFinder* finder = (cShowFinder*)@new(260);
		SetFinderStatus(finder, eStatus_Checking);
		SetFinderStatus(finder, eStatus_Checking);
		SetFinderStatus(finder, eStatus_Connected);
		SetFinderStatus(finder, eStatus_ConnectError);
		// 1035 carries the status in lParam, 1 for Checking and 5 for ConnectError; the repeated
		// Checking posts it again with wParam 0.
		Assert.Equal(new[] { ((nint)window, 1035u, 1u, 1), ((nint)window, 1035u, 0u, 1), ((nint)window, 1036u, 0u, 0), ((nint)window, 1037u, 0u, 0), ((nint)window, 1035u, 1u, 5) }, postedMessages);
		Assert.False(aom);

		bmq = null;
		SetFinderStatus(finder, eStatus_Checking);
		Assert.True(bmo);
		Assert.Equal(eStatus_Checking, bmn);
		SetFinderStatus(finder, eStatus_Connected);
		Assert.False(bmo);
		Assert.Equal(5, postedMessages.Count);

		SetFinderStatus(finder, eStatus_Checking);
		int thread = MakeThread();
		ThreadState state = threads[thread];
		*(int*)((nint)finder + 256) = thread;
		// The finder's thread id is its last int, at 256. Stopping ends and removes that thread
		// and sets Disabled, and once the thread is gone a second stop leaves the status
		// unchanged.
		StopFinderThread(finder);
		Assert.Equal(eStatus_Disabled, cvo(finder));
		Assert.True(state.Ended && !threads.ContainsKey(thread));
		SetFinderStatus(finder, eStatus_Checking);
		StopFinderThread(finder);
		Assert.Equal(eStatus_Checking, cvo(finder));
	}

	static int SavedMain(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		return 1;
	}

	static int Tray(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		return 2;
	}

	static int Secondary(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		return 3;
	}

	static int Result(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		return 4;
	}

	[Fact]
	public void ControlHooksAnswerTheSkinBrush()
	{
		// The saved procedures return 1 to 4, so each hook's pass-through result shows which one
		// it called.
		bmu = &SavedMain;
		bmt = &Tray;
		bms = &Secondary;
		bmr = &Result;
		delegate*<HWND__*, uint, uint, int, int>[] hooks = { &ProcessMainWindowMessage, &ProcessTrayWindowMessage, &ProcessSecondaryWindowMessage, &ProcessResultWindowMessage };
		HDC__* hdc = CreateCompatibleDC(null);
		apv = CreateCompatibleBitmap(hdc, 1, 1);
		apw = CreateSolidBrush(0x203040u);
		HWND__* window = MakeWindow(null);
		for (int i = 0; i < 4; i++)
		{
			foreach (uint msg in new[] { 0x133u, 0x134u, 0x136u, 0x138u })
			{
				Assert.Equal((int)apw, hooks[i](window, msg, (uint)hdc, 0));
			}
			Assert.Equal(i + 1, hooks[i](window, 0x135u, (uint)hdc, 0));
		}
		// After WADlg_close the colour messages pass through too, returning 1 from SavedMain.
		WADlg_close();
		Assert.Equal(1, hooks[0](window, 0x133u, (uint)hdc, 0));
	}
}
