// Stand-in for the Winamp host: its main and playlist-editor windows, playlist, INI folder, and
// its service API (service manager, factories, memory manager, one image loader). Winamp itself
// is not rebuilt; this does only what the plug-in asks of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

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
}
