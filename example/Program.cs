using System;

/// <summary>
/// The host's part: starts the stand-in Winamp with a playlist, loads the plug-in through its
/// record and init, and sends Winamp's messages to its main window, printing each answer.
/// </summary>
internal static unsafe class Example
{
	static void Main()
	{
		Winamp.Create();
		Winamp.Add("intro.mp3", "Intro");
		Winamp.Add("news.mp3", "News");
		Winamp.Add("outro.mp3", "Outro");

		nAppMain.winampMediaLibraryPlugin* plugin = Module1.winampGetMediaLibraryPlugin();
		*(int*)((nint)plugin + 20) = (int)Winamp.MainWindow;
		*(int*)((nint)plugin + 24) = (int)Winamp.LibraryWindow;
		*(int*)((nint)plugin + 28) = 0x400;
		Console.WriteLine($"init: {Module1.init()}");
		// Show mode on, as the plug-in turns it on, so its hook answers for the playlist.
		Module1.SetEnable(true);

		Module1.SendMessageA(Winamp.MainWindow, 273u, 40045u, 0);
		Print("play state after play (104)", 104);
		Print("play state changed (603)", 603);
		Print("previous item at the start (637)", 637);
		Module1.SendMessageA(Winamp.MainWindow, 273u, 40048u, 0);
		Module1.SendMessageA(Winamp.MainWindow, 273u, 40048u, 0);
		Module1.SendMessageA(Winamp.MainWindow, 273u, 40047u, 0);
		Print("next item at the end, stopped (636)", 636);
		Print("unknown code, passed on (12345)", 12345);
	}

	static void Print(string what, int code)
	{
		Console.WriteLine($"{what}: {Module1.SendMessageA(Winamp.MainWindow, 1024u, 0u, code)}");
	}
}
