using System;

internal partial class Module1
{
	internal static bool aom;
	internal static int aor;
	internal static bool aos;
	internal static unsafe cPanelableItem* aot;
	internal static unsafe cPanelableItem* aou;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> aox;
	internal static unsafe HWND__* aoz;

	internal static unsafe HWND__* cdm()
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe void ccn()
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe bool cdf(uint wParam, int lParam)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe void cdq()
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe void cds()
	{
		throw new NotImplementedException("GAPS.md section C");
	}

	internal static unsafe void* coh(cShow* self, char* filename)
	{
		throw new NotImplementedException("GAPS.md section C");
	}

}
