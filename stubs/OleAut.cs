// Stand-in for OLE automation (oleaut32) and the COM interfaces the module holds: BSTR
// allocation, VariantCopy, and a small reference-counted COM object for the smart pointers.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IStream { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IXmlReader { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IXmlWriter { }

internal partial class Module1
{
	static unsafe void* comObjectVtable;

	/// <summary>
	/// The byte length sits in the 4 bytes before the returned pointer; two NUL bytes follow the text.
	/// </summary>
	internal static unsafe char* SysAllocStringByteLen(sbyte* psz, uint len)
	{
		byte* block = (byte*)@new(len + 6u);
		*(uint*)block = len;
		if (psz != null)
		{
			Buffer.MemoryCopy(psz, block + 4, len, len);
		}
		return (char*)(block + 4);
	}

	internal static unsafe uint SysStringByteLen(char* bstr)
	{
		return bstr == null ? 0u : *(uint*)((nint)bstr - 4);
	}

	/// <summary>
	/// Knows the scalar types and VT_BSTR (8), whose string is duplicated.
	/// </summary>
	internal static unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
	{
		ushort vt = *(ushort*)pvargSrc;
		if (vt > 23 || vt == 9 || vt == 12 || vt == 13 || vt == 15)
		{
			return unchecked((int)0x80020008);
		}
		*(tagVARIANT*)pvargDest = *pvargSrc;
		char* bstr = (char*)*(int*)((nint)pvargSrc + 8);
		if (vt == 8 && bstr != null)
		{
			*(int*)((nint)pvargDest + 8) = (int)SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
		}
		return 0;
	}

	/// <summary>
	/// A stand-in COM object (a reader, writer or stream) holding one reference: its vtable
	/// pointer at 0, its reference count at 4.
	/// </summary>
	internal static unsafe IUnknown* CreateComObject()
	{
		if (comObjectVtable == null)
		{
			comObjectVtable = @new(24u);
			*(delegate*<void*, _GUID*, void**, int>*)comObjectVtable = &ComObjectQueryInterface;
			*(delegate*<void*, uint>*)((nint)comObjectVtable + 8) = &ComObjectAddRef;
			*(delegate*<void*, uint>*)((nint)comObjectVtable + 16) = &ComObjectRelease;
		}
		void* self = @new(8u);
		*(int*)self = (int)comObjectVtable;
		*(int*)((nint)self + 4) = 1;
		return (IUnknown*)self;
	}

	internal static unsafe int ComObjectRefCount(void* self)
	{
		return *(int*)((nint)self + 4);
	}

	/// <summary>
	/// Answers IID_IUnknown {00000000-0000-0000-C000-000000000046} only.
	/// </summary>
	internal static unsafe int ComObjectQueryInterface(void* self, _GUID* riid, void** ppv)
	{
		if (*(long*)riid == 0 && *(long*)((nint)riid + 8) == 0x46000000000000C0)
		{
			ComObjectAddRef(self);
			*ppv = self;
			return 0;
		}
		*ppv = null;
		return unchecked((int)0x80004002);
	}

	internal static unsafe uint ComObjectAddRef(void* self)
	{
		return (uint)++*(int*)((nint)self + 4);
	}

	internal static unsafe uint ComObjectRelease(void* self)
	{
		int count = --*(int*)((nint)self + 4);
		if (count == 0)
		{
			delete(self);
		}
		return (uint)count;
	}
}
