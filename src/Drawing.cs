using System;

internal partial class Module1
{
	internal static unsafe HBITMAP__* apv;
	internal static unsafe void* apw;
	internal static unsafe void* blx;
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
	internal static cShowFinder.eStatus bmn;
	internal static bool bmo;
	internal static unsafe HWND__* bmq;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmr;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bms;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmt;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> bmu;

	internal static unsafe void cct()
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe int cvf(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe cShowFinder.eStatus cvo(cShowFinder* self)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe void cvr(cShowFinder* self, cShowFinder.eStatus status)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe HBITMAP__* dac(HDC__* hdc, HBITMAP__* hbm)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe void ApplyVolume(cDisplayPanel* self)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

	internal static unsafe void ReleaseDisplayPanel(cDisplayPanel* self)
	{
		throw new NotImplementedException("GAPS.md section F");
	}

}
