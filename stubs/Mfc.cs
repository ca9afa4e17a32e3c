// Stand-in for the MFC pieces the module uses: its root classes and the exception throw helpers.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CDumpContext { }

internal partial class Module1
{
	internal static unsafe void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static unsafe void AfxThrowOleException(int sc)
	{
		throw new COMException(null, sc);
	}
}
