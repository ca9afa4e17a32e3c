/*
 * Declares size-only placeholders for native ATL and COM helper classes and implements
 * reference-counted interface pointer assignment over them. A smart pointer's first 4 bytes hold a
 * 32-bit interface pointer. Assignment takes a reference on the new object before releasing the
 * old one and then stores it, while release clears the slot before calling the object's Release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	/// <summary>
	/// Each placeholder carries only its native size; callers cast its address to int* and reach
	/// fields by offset, so a wrong Size shifts every field that follows it in a containing struct.
	/// </summary>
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
		// AddRef comes first so that assigning the pointer the slot already holds never lets the
		// count reach zero between the two calls; null is stored without AddRef, which is how
		// assigning null empties the slot.
		if (lp != 0)
		{
			ComAddRef((void*)lp);
		}
		if (*(int*)self != 0)
		{
			ComRelease((void*)*(int*)self);
		}
		*(int*)self = lp;
	}

	internal static unsafe void AssignUnknownPtr(ATL.SmartPointerBase* self, IUnknown* lp)
	{
		AssignInterfacePtr((ATL.TypedComPtrBase*)self, (int)lp);
	}

	internal static unsafe void ReleaseComPtr(ATL.SmartPointerBase* self)
	{
		// The slot is zeroed before Release, so a second call reads 0 and releases nothing; the
		// tests run each release twice and expect the count to drop only once.
		void* p = (void*)*(int*)self;
		if (p != null)
		{
			*(int*)self = 0;
			ComRelease(p);
		}
	}

	internal static unsafe void InitArchiveMember(ATL.ArchiveMember* self)
	{
		*(int*)self = 0;
	}

	// IUnknown's AddRef (slot 1) and Release (slot 2); the vtable pointer is the object's first 4 bytes.
	internal static unsafe uint ComAddRef(void* p)
	{
		return ((delegate*<void*, uint>)*(long*)((nint)(*(int*)p) + 8))(p);
	}

	internal static unsafe uint ComRelease(void* p)
	{
		return ((delegate*<void*, uint>)*(long*)((nint)(*(int*)p) + 16))(p);
	}
}
