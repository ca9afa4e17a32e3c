/*
 * Drives the plug-in through the host's main window. Each message sent there reaches the plug-in's
 * hook, which answers certain codes from the tracks of the show in aou and from the host's
 * playlist and play state. Start fills the host playlist, loads the plug-in and builds a
 * three-track show with a panel window. It then resets aot, aor and aos before enabling. The
 * second test calls the playlist helpers with the plug-in off, and checks matching of file names
 * against the tracks of aou and aot.
 */
using System;
using Xunit;

public unsafe class PluginTests
{
	/// <summary>
	/// A host with the playlist given, the plug-in started and on, and a show of tracks a, b, c
	/// in aou whose panel has a window.
	/// </summary>
	static cShow* Start(params string[] playlist)
	{
		Winamp.Create();
		foreach (string file in playlist)
		{
			Winamp.Add(file, "entry " + file);
		}
		Winamp.LoadPlugin();
		cShow* show = NewShow("a", "b", "c");
		byte* panel = (byte*)Module1.@new(12);
		*(int*)(panel + 4) = (int)Module1.MakeWindow(null);
		*(int*)((byte*)show + 4) = (int)panel;
		Module1.aou = (cPanelableItem*)show;
		Module1.aot = null;
		Module1.aor = 0;
		Module1.aos = false;
		Module1.SetEnable(true);
		return show;
	}

	static cShow* NewShow(params string[] files)
	{
		cShow* show = (cShow*)Module1.@new(188);
		// The track list sits 64 bytes into the 188-byte show.
		TestSupport.NewTrackList((byte*)show + 64);
		foreach (string file in files)
		{
			TestSupport.AddTrack((byte*)show + 64, file, "Title " + file);
		}
		return show;
	}

	static char* Wide(string text)
	{
		char* block = (char*)Module1.@new((uint)(text.Length + 1) * 2u);
		text.AsSpan().CopyTo(new Span<char>(block, text.Length));
		return block;
	}

	static int Send(int code, uint wParam = 0u)
	{
		// Every code travels as lParam of message 1024 to the host's main window.
		return Module1.SendMessageA(Winamp.MainWindow, 1024u, wParam, code);
	}

	static string[] Files()
	{
		string[] files = new string[Winamp.Playlist.Count];
		for (int i = 0; i < files.Length; i++)
		{
			files[i] = Winamp.FileAt(i);
		}
		return files;
	}

	[Fact]
	public void HookAnswersForTheShowAndPassesTheRestOn()
	{
		cShow* show = Start("x", "a", "b");
		Assert.Equal(1, Send(12345));
		// Code 637 answers -1 until the position is 2, and then answers 1.
		Assert.Equal(1, Send(636));
		Assert.Equal(-1, Send(637));
		Winamp.Position = 2;
		Assert.Equal(1, Send(637));

		// Under a full stop, 636 appends the show's missing track c with its title, sets aom and
		// returns 3. At position 3 it returns 4 without adding again, and after SendCommandD it
		// returns -1.
		Winamp.FullStop = true;
		Assert.Equal(3, Send(636));
		Assert.Equal(new[] { "x", "a", "b", "c" }, Files());
		Assert.Equal("Title c", new string((char*)Winamp.Playlist[3].Title));
		Assert.True(Module1.aom);
		Winamp.Position = 3;
		Assert.Equal(4, Send(636));
		Assert.Equal(4, Winamp.Playlist.Count);
		Module1.SendCommandD();
		Assert.Equal(-1, Send(636));

		Module1.Window panel = Module1.windows[(nint)Module1.GetPanelWindow(Module1.GetPanelDisplay((cPanelableItem*)show))];
		Winamp.PlayState = 1;
		// 603 at play state 1 and then 3 sets aos. After a third 603 the panel shows one repaint
		// without erase.
		Send(603);
		Winamp.PlayState = 3;
		Send(603);
		Assert.True(Module1.aos);
		Send(603);
		Assert.Equal((1, 0), (panel.Repaints, panel.LastErase));

		int boxes = Module1.messageBoxes.Count;
		// 939 answers 0 and 1000 answers 1, and each opens a message box.
		Assert.Equal(0, Send(939));
		Assert.Equal(1, Send(1000));
		Assert.Equal(boxes + 2, Module1.messageBoxes.Count);
		Assert.Equal("Show streamer", Module1.messageBoxes[boxes].Caption);

		// The wParam block holds a file, an output buffer, a result and a size. For track a, 851
		// writes its title and sets the result to -1.
		int* hook = (int*)Module1.@new(16);
		hook[0] = (int)Winamp.Playlist[1].File;
		hook[1] = (int)Module1.@new(4096);
		Assert.Equal(1, Send(851, (uint)hook));
		Assert.Equal(("Title a", -1), (new string((char*)hook[1]), hook[2]));
		hook[1] = (int)Wide("title");
		hook[2] = (int)Module1.@new(8);
		hook[3] = 4;
		// A size of 4 leaves room for three chars and the terminator, so the title comes back as
		// Tit. File x is not among the show's tracks, so the cleared buffer stays empty.
		Assert.Equal(1, Send(3027, (uint)hook));
		Assert.Equal("Tit", new string((char*)hook[2]));
		hook[0] = (int)Winamp.Playlist[0].File;
		*(char*)hook[2] = '\0';
		Send(3027, (uint)hook);
		Assert.Equal("", new string((char*)hook[2]));

		// While aor is raised, a playlist addition leaves aom set. Once aor is lowered again, the
		// next addition clears aom, and the playlist reads x, y, z.
		Module1.IncrementAor();
		Winamp.Add("y", "entry y");
		Module1.DecrementAor();
		Assert.True(Module1.aom);
		Winamp.Add("z", "entry z");
		Assert.False(Module1.aom);
		Assert.Equal(new[] { "x", "y", "z" }, Files());

		Winamp.Position = 1;
		Assert.Equal(1, Send(636));
	}

	[Fact]
	public void PlaylistHelpersWorkOnWinampsPlaylist()
	{
		cShow* show = Start("x", "a", "b");
		Module1.SetEnable(false);
		// With the plug-in off, the helpers still read the host: three entries, the first
		// selected, reported as 1.
		Assert.Equal(3, Module1.GetListCount());
		Assert.Equal(1, Module1.GetSelectionIndexPlusOne());

		// After SendCommandB, SendCommandC gives play state 3 and then 1. After SendCommandD, it
		// gives 0.
		Module1.SendCommandB();
		Module1.SendCommandC();
		Assert.Equal(3, Winamp.PlayState);
		Module1.SendCommandC();
		Assert.Equal(1, Winamp.PlayState);
		Module1.SendCommandD();
		Module1.SendCommandC();
		Assert.Equal(0, Winamp.PlayState);
		Module1.SendCommandA();
		Assert.Equal(1, Module1.GetSelectionIndexPlusOne());
		// Starting from selection 1, three calls to E leave the selection at 3.
		Module1.SendCommandE();
		Module1.SendCommandE();
		Module1.SendCommandE();
		Assert.Equal(3, Module1.GetSelectionIndexPlusOne());
		Module1.SendCommandA();
		Assert.True(Module1.HasPanelDisplayItems());
		Winamp.Position = 0;
		Assert.False(Module1.HasPanelDisplayItems());

		char* a = (char*)Winamp.Playlist[1].File;
		// Null never matches. A file matches when it is among the tracks of aot or of aou: a
		// matches through aot, d through the new aou, and x through neither. Once aot is cleared,
		// a fails.
		Assert.False(Module1.HasMatchingFile(null));
		Module1.aou = null;
		Module1.aot = (cPanelableItem*)show;
		Assert.True(Module1.HasMatchingFile(a));
		Module1.aou = (cPanelableItem*)NewShow("d");
		Assert.True(Module1.HasMatchingFile(a));
		Assert.True(Module1.HasMatchingFile(Wide("d")));
		Assert.False(Module1.HasMatchingFile(Wide("x")));
		Module1.aot = null;
		Assert.False(Module1.HasMatchingFile(a));

		Module1.aou = (cPanelableItem*)show;
		// With aou back on the show, refreshing leaves only x in the playlist.
		Module1.RefreshItems();
		Assert.Equal(new[] { "x" }, Files());
	}
}
