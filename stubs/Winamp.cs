// Stand-in for the Winamp host: its main and playlist-editor windows, playlist, INI folder, and
// its service API (service manager, factories, memory manager, one image loader). Winamp itself
// is not rebuilt; this does only what the plug-in asks of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using StbImageSharp;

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

/// <summary>
/// The host: its main, playlist-editor and library windows, the playlist (files and titles as
/// wide strings in low memory), position, play state and INI folder.
/// </summary>
internal static unsafe class Winamp
{
	internal static HWND__* MainWindow;
	internal static HWND__* PlaylistWindow;
	internal static HWND__* LibraryWindow;
	internal static readonly List<(nint File, nint Title)> Playlist = new List<(nint, nint)>();
	internal static int Position;
	/// <summary>
	/// 1 playing, 3 paused, 0 stopped.
	/// </summary>
	internal static int PlayState;
	/// <summary>
	/// Whether playback stopped because the playlist ran to its end by itself (a full stop)
	/// rather than by the stop command.
	/// </summary>
	internal static bool FullStop;
	internal static string Directory;
	static sbyte* iniFile;
	static sbyte* iniDirectory;
	static sbyte* pluginDirectory;

	/// <summary>
	/// Starts a fresh host with an empty playlist; its INI folder is the one given, else a new
	/// temporary folder.
	/// </summary>
	internal static void Create(string directory = null)
	{
		Directory = directory ?? System.IO.Directory.CreateTempSubdirectory("host-").FullName;
		iniFile = Ansi(Path.Combine(Directory, "winamp.ini"));
		iniDirectory = Ansi(Directory);
		pluginDirectory = Ansi(Path.Combine(Directory, "Plugins"));
		Playlist.Clear();
		Position = 0;
		PlayState = 0;
		FullStop = false;
		MainWindow = Module1.MakeWindow(&MainWindowProc);
		PlaylistWindow = Module1.MakeWindow(&PlaylistWindowProc);
		LibraryWindow = Module1.MakeWindow(null);
		CreateServices();
	}

	/// <summary>
	/// The host's part of loading the plug-in: fills the record's windows and instance, then
	/// calls init.
	/// </summary>
	internal static nAppMain.winampMediaLibraryPlugin* LoadPlugin()
	{
		nAppMain.winampMediaLibraryPlugin* plugin = Module1.winampGetMediaLibraryPlugin();
		*(int*)((nint)plugin + 20) = (int)MainWindow;
		*(int*)((nint)plugin + 24) = (int)LibraryWindow;
		*(int*)((nint)plugin + 28) = 0x400;
		Module1.init();
		return plugin;
	}

	internal static void Add(string file, string title)
	{
		Playlist.Add((Wide(file), Wide(title)));
		Module1.SendMessageA(MainWindow, 1024u, 0u, 3002);
	}

	internal static void Delete(int index)
	{
		Module1.delete((void*)Playlist[index].File);
		Module1.delete((void*)Playlist[index].Title);
		Playlist.RemoveAt(index);
		if (index < Position)
		{
			Position--;
		}
		Module1.SendMessageA(MainWindow, 1024u, 0u, 3002);
	}

	internal static string FileAt(int index)
	{
		return new string((char*)Playlist[index].File);
	}

	static int MainWindowProc(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		if (msg == 273u)
		{
			Command(wParam);
			return 0;
		}
		if (msg != 1024u)
		{
			return 0;
		}
		switch (lParam)
		{
			case 104:
				return PlayState;
			case 125:
				return Position;
			case 214:
				return wParam < (uint)Playlist.Count ? (int)Playlist[(int)wParam].File : 0;
			case 260:
				return wParam == 1u ? (int)PlaylistWindow : 0;
			case 334:
				return (int)iniFile;
			case 335:
				return (int)iniDirectory;
			case 336:
				return (int)pluginDirectory;
			case 400:
				return FullStop ? 1 : 0;
			case 3025:
				return (int)serviceManager;
			case 1100:
				// enqueueFileWithMetaStructW: filename 0, title 4, length 8.
				Add(new string((char*)*(int*)(nint)wParam), new string((char*)*(int*)((nint)wParam + 4)));
				return 0;
			case 3031:
				return Position < Playlist.Count ? (int)Playlist[Position].File : 0;
			default:
				return 1;
		}
	}

	/// <summary>
	/// WM_COMMAND 40044-40048: previous, play, pause, stop, next.
	/// </summary>
	static void Command(uint id)
	{
		switch (id)
		{
			case 40044u:
				if (Position > 0)
				{
					Position--;
				}
				break;
			case 40045u:
				PlayState = 1;
				break;
			case 40046u:
				PlayState = PlayState == 1 ? 3 : (PlayState == 3 ? 1 : 0);
				break;
			case 40047u:
				PlayState = 0;
				FullStop = false;
				break;
			case 40048u:
				if (Position + 1 < Playlist.Count)
				{
					Position++;
				}
				break;
		}
	}

	/// <summary>
	/// The editor answers 101 with the count and deletes the entry at lParam on 104.
	/// </summary>
	static int PlaylistWindowProc(HWND__* hwnd, uint msg, uint wParam, int lParam)
	{
		if (msg == 1024u && wParam == 101u)
		{
			return Playlist.Count;
		}
		if (msg == 1024u && wParam == 104u)
		{
			Delete(lParam);
		}
		return 0;
	}

	static nint Wide(string text)
	{
		char* block = (char*)Module1.@new((uint)(text.Length + 1) * 2u);
		text.AsSpan().CopyTo(new Span<char>(block, text.Length));
		return (nint)block;
	}

	static sbyte* Ansi(string text)
	{
		byte[] bytes = Encoding.Latin1.GetBytes(text);
		sbyte* block = (sbyte*)Module1.@new((uint)bytes.Length + 1u);
		Marshal.Copy(bytes, 0, (nint)block, bytes.Length);
		return block;
	}

	// The service API: Dispatchable objects whose _dispatch(msg, ret, params, count) gets a
	// block of 4-byte pointers to the arguments, writes the result through ret, and answers 1
	// when it handled msg.

	internal static readonly Guid MemoryManagerGuid = new Guid("5c1a7e3b-29d4-4f61-8e0a-b37f6d91c2e4");
	const int ImageLoaderType = 1768777580;
	static Dispatchable* serviceManager;
	static Dispatchable* loaderFactory;
	static Dispatchable* memoryFactory;
	static Dispatchable* memoryManager;
	internal static int LoadersCreated;
	internal static int LoadersReleased;
	/// <summary>
	/// The blocks the memory manager freed, in order.
	/// </summary>
	internal static readonly List<nint> Freed = new List<nint>();

	static void CreateServices()
	{
		serviceManager = NewDispatchable(&ServiceManagerDispatch);
		loaderFactory = NewDispatchable(&FactoryDispatch);
		memoryFactory = NewDispatchable(&FactoryDispatch);
		memoryManager = NewDispatchable(&MemoryManagerDispatch);
		LoadersCreated = 0;
		LoadersReleased = 0;
		Freed.Clear();
	}

	/// <summary>
	/// A low-memory object whose vtable (slot 0, _dispatch) sits in the same block at 8.
	/// </summary>
	static Dispatchable* NewDispatchable(delegate*<Dispatchable*, int, void*, void**, int, int> dispatch)
	{
		byte* self = (byte*)Module1.@new(16u);
		*(int*)self = (int)(self + 8);
		*(delegate*<Dispatchable*, int, void*, void**, int, int>*)(self + 8) = dispatch;
		return (Dispatchable*)self;
	}

	static int Argument(void** args, int i)
	{
		return *(int*)*(int*)((nint)args + 4 * i);
	}

	/// <summary>
	/// 30 the count of factories of a type, 40 factory n of a type, 50 the factory with a GUID.
	/// </summary>
	static int ServiceManagerDispatch(Dispatchable* self, int msg, void* ret, void** args, int count)
	{
		switch (msg)
		{
			case 30:
				*(int*)ret = Argument(args, 0) == ImageLoaderType ? 1 : 0;
				return 1;
			case 40:
				*(int*)ret = Argument(args, 0) == ImageLoaderType && Argument(args, 1) == 0 ? (int)loaderFactory : 0;
				return 1;
			case 50:
				*(int*)ret = *(Guid*)*(int*)args == MemoryManagerGuid ? (int)memoryFactory : 0;
				return 1;
		}
		return 0;
	}

	/// <summary>
	/// 300 gets the factory's interface (a new image loader, or the one memory manager), 310
	/// releases it.
	/// </summary>
	static int FactoryDispatch(Dispatchable* self, int msg, void* ret, void** args, int count)
	{
		if (msg == 300)
		{
			if (self == memoryFactory)
			{
				*(int*)ret = (int)memoryManager;
				return 1;
			}
			*(int*)ret = (int)NewDispatchable(&ImageLoaderDispatch);
			LoadersCreated++;
			return 1;
		}
		if (msg == 310)
		{
			if (self == loaderFactory)
			{
				Module1.delete((void*)Argument(args, 0));
				LoadersReleased++;
			}
			*(int*)ret = 1;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// 10 frees a block of the memory manager's heap, the low-memory arena.
	/// </summary>
	static int MemoryManagerDispatch(Dispatchable* self, int msg, void* ret, void** args, int count)
	{
		if (msg != 10)
		{
			return 0;
		}
		Freed.Add(Argument(args, 0));
		Module1.delete((void*)Argument(args, 0));
		return 1;
	}

	/// <summary>
	/// 200 whether the data (params data, length) is an image it reads; 400 decodes it to 32-bit
	/// ARGB pixels in a block of the memory manager's heap, width and height through params 2 and 3.
	/// </summary>
	static int ImageLoaderDispatch(Dispatchable* self, int msg, void* ret, void** args, int count)
	{
		byte* data = (byte*)Argument(args, 0);
		int length = Argument(args, 1);
		if (msg == 200)
		{
			*(int*)ret = ImageInfo.FromStream(new UnmanagedMemoryStream(data, length)) != null ? 1 : 0;
			return 1;
		}
		if (msg != 400)
		{
			return 0;
		}
		ImageResult image = ImageResult.FromMemory(new ReadOnlySpan<byte>(data, length).ToArray(), ColorComponents.RedGreenBlueAlpha);
		uint* pixels = (uint*)Module1.@new((uint)(image.Width * image.Height * 4));
		byte[] rgba = image.Data;
		for (int i = 0; i < image.Width * image.Height; i++)
		{
			pixels[i] = (uint)(rgba[i * 4 + 3] << 24 | rgba[i * 4] << 16 | rgba[i * 4 + 1] << 8 | rgba[i * 4 + 2]);
		}
		*(int*)Argument(args, 2) = image.Width;
		*(int*)Argument(args, 3) = image.Height;
		*(int*)ret = (int)pixels;
		return 1;
	}
}
