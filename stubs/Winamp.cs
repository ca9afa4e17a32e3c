// Stand-in for the Winamp host: its main and playlist-editor windows, playlist, INI folder, and
// its service API (service manager, factories, memory manager, one image loader). Winamp itself
// is not rebuilt; this does only what the plug-in asks of it.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Dispatchable { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct api_service { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct api_memmgr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct waServiceFactory { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct svc_imageLoader { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ifc_xmlreaderparams { }

namespace nAppMain
{
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct winampMediaLibraryPlugin { }
}
