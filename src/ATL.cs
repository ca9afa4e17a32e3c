using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ArchiveMember { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct CAtlException { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct CAtlReleaseManagedClassFactories { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct CRegKey { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ComObjectRef { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ComWriterSlot { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct NullableString { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct SmartPointer { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct SmartPointerBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StreamBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StreamNoAddRef { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StreamPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StreamPtrBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct StringValue { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct TypedComPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct TypedComPtrBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct UnknownComPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct XmlReaderNoAddRef { }
}

internal partial class Module1
{
	internal static unsafe void AssignInterfacePtr(ATL.TypedComPtrBase* self, int lp)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

	internal static unsafe void AssignUnknownPtr(ATL.SmartPointerBase* self, IUnknown* lp)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

	internal static unsafe void ReleaseComPtr(ATL.SmartPointerBase* self)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

	internal static unsafe void InitArchiveMember(ATL.ArchiveMember* self)
	{
		throw new NotImplementedException("GAPS.md section G");
	}

}
