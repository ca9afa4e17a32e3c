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
	internal static unsafe char* SysAllocStringByteLen(sbyte* psz, uint len)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

	internal static unsafe uint SysStringByteLen(char* bstr)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

	internal static unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

}
