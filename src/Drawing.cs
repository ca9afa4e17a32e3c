internal partial class Module1
{
	internal static unsafe HBITMAP__* apv;
	/// <summary>
	/// apw is the brush handed back for the control-colour messages; its pointer value is returned
	/// as the int result.
	/// </summary>
	internal static unsafe void* apw;
	internal static unsafe void* blx;
	/// <summary>
	/// bly holds the current show and blz the one before; the tests show that setting the same show
	/// twice leaves both unchanged.
	/// </summary>
	internal static unsafe cShow* bly;
	internal static unsafe cShow* blz;
	internal static unsafe void* bma;
	internal static unsafe void* bmb;
	internal static unsafe void* bmc;
	internal static unsafe void* bmd;
	internal static unsafe void* bme;
	internal static unsafe void* bmf;
	internal static unsafe void* bmg;
	internal static unsafe void* bmh;
	/// <summary>
	/// While bmq is null, a Checking status is kept in bmn with bmo set instead of being posted,
	/// and Connected clears bmo.
	/// </summary>
	internal static cShowFinder.eStatus bmn;
	internal static bool bmo;
	internal static unsafe HWND__* bmq;
	/// <summary>
	/// Saved window procedures; each hook returns its saved procedure's result for any message it
	/// does not answer.
	/// </summary>
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmr;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bms;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmt;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmu;

	internal static unsafe void cct()
	{
		cPanelableItem* item = GetFirstPanelItem();
		if (IsPanelItemActive(item))
		{
			// The 0 tells InvalidateRect not to erase the background.
			InvalidateRect(GetPanelWindow(GetPanelDisplay(item)), null, 0);
		}
	}

	internal static unsafe int cvf(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		// WM_CTLCOLOREDIT, LISTBOX, DLG and STATIC answer the skin's brush.
		if (WADlg_initted() != 0 && (msg == 0x133u || msg == 0x134u || msg == 0x136u || msg == 0x138u))
		{
			return (int)apw;
		}
		return 0;
	}

	internal static unsafe cShowFinder.eStatus cvo(cShowFinder* self)
	{
		return (cShowFinder.eStatus)(*(int*)((nint)self + 12));
	}

	internal static unsafe void cvr(cShowFinder* self, cShowFinder.eStatus status)
	{
		HandleFinderStatus(status);
	}

	internal static unsafe HBITMAP__* dac(HDC__* hdc, HBITMAP__* hbm)
	{
		if (hdc == null)
		{
			return null;
		}
		// 24 bytes is a 32-bit BITMAP; its second and third ints are the width and height.
		void* info = @new(24);
		GetObjectA(hbm, 24, info);
		int width = *(int*)((nint)info + 4);
		int height = *(int*)((nint)info + 8);
		delete(info);
		HBITMAP__* copy = CreateCompatibleBitmap(hdc, width, height);
		HDC__* source = CreateCompatibleDC(hdc);
		HDC__* destination = CreateCompatibleDC(hdc);
		void* oldSource = SelectObject(source, hbm);
		void* oldDestination = SelectObject(destination, copy);
		// 13369376 is SRCCOPY.
		BitBlt(destination, 0, 0, width, height, source, 0, 0, 13369376u);
		// The old objects are selected back before DeleteDC so that neither bitmap stays selected
		// into a deleted DC; the caller owns the returned copy.
		SelectObject(source, oldSource);
		SelectObject(destination, oldDestination);
		DeleteDC(source);
		DeleteDC(destination);
		return copy;
	}

	internal static unsafe void ApplyVolume(cDisplayPanel* self)
	{
		InvalidateRect(GetPanelWindow(self), null, 0);
	}

	internal static unsafe void ReleaseDisplayPanel(cDisplayPanel* self)
	{
		SetWindowHandle(self, null);
	}
}
