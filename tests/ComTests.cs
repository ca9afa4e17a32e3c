/*
 * Checks the COM helpers on unmanaged memory from @new. String and variant copies must be deep and
 * must report failures as exceptions. Handle and key assignment must move the value and clear the
 * source, and smart-pointer assignment and release must keep each object's count exact.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class ComTests
{
	[Fact]
	public void StringsAndVariantsCopy()
	{
		int* src = (int*)Module1.@new(4);
		int* dst = (int*)Module1.@new(4);
		// The embedded NUL checks that the copy keeps all 6 bytes rather than stopping at the
		// first NUL.
		string text = "A\0B";
		fixed (char* t = text)
		{
			*src = (int)Module1.SysAllocStringByteLen((sbyte*)t, 6);
		}
		Module1.CopyBstr((ATL.CComBSTR*)dst, (ATL.CComBSTR*)src);
		Assert.NotEqual(*src, *dst);
		Assert.Equal(6u, Module1.SysStringByteLen((char*)*dst));
		Assert.Equal(text, new string((char*)*dst, 0, 3));
		*src = 0;
		Module1.CopyBstr((ATL.CComBSTR*)dst, (ATL.CComBSTR*)src);
		Assert.Equal(0, *dst);

		byte* v = (byte*)Module1.@new(16);
		byte* w = (byte*)Module1.@new(16);
		*(short*)v = 3;
		*(int*)(v + 8) = 42;
		// The variant type is the short at 0 and the value is at 8; type 3 is VT_I4 and is copied
		// as is, while type 8 below is VT_BSTR and must be duplicated.
		Module1.CopyVariant((ATL.CComVariant*)w, (ATL.CComVariant*)v);
		Assert.Equal(3, *(short*)w);
		Assert.Equal(42, *(int*)(w + 8));
		fixed (char* t = "hi")
		{
			*(int*)(v + 8) = (int)Module1.SysAllocStringByteLen((sbyte*)t, 4);
		}
		*(short*)v = 8;
		Module1.CopyVariant((ATL.CComVariant*)w, (ATL.CComVariant*)v);
		Assert.Equal(8, *(short*)w);
		Assert.NotEqual(*(int*)(v + 8), *(int*)(w + 8));
		Assert.Equal("hi", new string((char*)*(int*)(w + 8)));

		*(short*)v = 99;
		// An unknown type makes the copy throw and leaves the destination as type 10 holding the
		// same HRESULT the exception carries.
		var e = Assert.Throws<COMException>(() => Module1.CopyVariant((ATL.CComVariant*)w, (ATL.CComVariant*)v));
		Assert.Equal(unchecked((int)0x80020008), e.ErrorCode);
		Assert.Equal(10, *(short*)w);
		Assert.Equal(unchecked((int)0x80020008), *(int*)(w + 8));

		Assert.Throws<OutOfMemoryException>(() => Module1.ThrowIfFailed(unchecked((int)0x8007000E)));
		e = Assert.Throws<COMException>(() => Module1.ThrowIfFailed(unchecked((int)0x80004005)));
		Assert.Equal(unchecked((int)0x80004005), e.ErrorCode);
	}

	[Fact]
	public void HandlesAndPointersMoveAndCount()
	{
		int* a = (int*)Module1.@new(8);
		int* b = (int*)Module1.@new(8);
		b[0] = 77;
		// Assignment moves the handle: a receives it and b is cleared, so only one holder keeps
		// it.
		Module1.AssignHandle((ATL.CHandle*)a, (ATL.CHandle*)b);
		Assert.Equal(77, a[0]);
		Assert.Equal(0, b[0]);
		b[0] = 55;
		b[1] = 9;
		Module1.AssignRegKey((ATL.CRegKey*)a, (ATL.CRegKey*)b);
		Assert.Equal(55, a[0]);
		Assert.Equal(0, b[0] | b[1]);

		IUnknown* x = Module1.CreateComObject();
		IUnknown* y = Module1.CreateComObject();
		int* sp = (int*)Module1.@new(4);
		int* lp = (int*)Module1.@new(4);
		Module1.AssignSmartPointer((ATL.SmartPointer*)sp, x);
		Assert.Equal((int)x, *sp);
		// 2 counts the creation reference plus the smart pointer's.
		Assert.Equal(2, Module1.ComObjectRefCount(x));
		*lp = (int)y;
		Module1.AssignFromLp((ATL.UnknownComPtr*)sp, (ATL.UnknownComPtr*)lp);
		Assert.Equal((int)y, *sp);
		Assert.Equal(1, Module1.ComObjectRefCount(x));
		Assert.Equal(2, Module1.ComObjectRefCount(y));
		*lp = (int)x;
		Module1.AssignFromPointer((ATL.TypedComPtr*)sp, (ATL.TypedComPtr*)lp);
		Assert.Equal(2, Module1.ComObjectRefCount(x));
		Assert.Equal(1, Module1.ComObjectRefCount(y));
		Module1.AssignSmartPointer((ATL.SmartPointer*)sp, null);
		Assert.Equal(0, *sp);
		Assert.Equal(1, Module1.ComObjectRefCount(x));

		byte* r = (byte*)Module1.@new(8);
		Action[] releases =
		{
			() => Module1.ReleaseSmartPointer((ATL.SmartPointer*)(r + 4)),
			() => Module1.ResetXmlReader((cXmlReader*)r),
			() => Module1.ResetWriterBuffer((cXmlWriter*)r),
			() => Module1.ReleaseStreamPtr((ATL.StreamPtr*)(r + 4)),
		};
		// Each release runs twice on the same slot, yet the count may drop only once.
		foreach (Action release in releases)
		{
			Module1.AssignSmartPointer((ATL.SmartPointer*)(r + 4), x);
			release();
			release();
			Assert.Equal(0, *(int*)(r + 4));
			Assert.Equal(1, Module1.ComObjectRefCount(x));
		}

		*r = 1;
		Assert.True(Module1.IsReaderActive((cXmlReader*)r));
		Assert.True(Module1.IsWriterActive((cXmlWriter*)r));
		*(int*)(r + 4) = 5;
		Module1.InitializeReader((cXmlReader*)r);
		// InitializeReader clears all 8 bytes: the flag byte at 0 that both active checks read,
		// and the int at 4.
		Assert.Equal(0L, *(long*)r);
		Assert.False(Module1.IsReaderActive((cXmlReader*)r));
		Assert.False(Module1.IsWriterActive((cXmlWriter*)r));

		*(long*)b = 1L << 40;
		Module1.CopyTimeSpan((ATL.CFileTimeSpan*)a, (ATL.CFileTimeSpan*)b);
		Assert.Equal(1L << 40, *(long*)a);
		Module1.SetHResult((ATL.CAtlException*)a, -5);
		Assert.Equal(-5, a[0]);
		int* ar = (int*)Module1.@new(24);
		ar[5] = 3;
		Module1.CopyArchive((CArchive*)ar, (CArchive*)b);
		Assert.Equal(0, ar[5]);
	}
}
