/*
 * Checks that flags and the bitrate are kept in winamp.ini under the show STREAMER section. Each
 * setter rewrites the section in full while other sections keep their lines, and a missing ini
 * file is not created again. The second test shows that liking a panel marks the history item
 * whose id equals the panel's value and repaints a child control. The whole history is written to
 * history.xml only when a preference changes and the file exists.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public unsafe class SettingsTests
{
	[Fact]
	public void SettingsSaveToTheIniFileAndLoadBack()
	{
		Winamp.Create();
		string ini = Path.Combine(Winamp.Directory, "winamp.ini");
		// bbt=1 under the plug-in's section is read, while bbz=1 under [other] is not.
		File.WriteAllLines(ini, new[] { "[show STREAMER]", "bbt=1", "", "[other]", "bbz=1" });
		Winamp.LoadPlugin();
		Assert.True(Module1.GetFlagBbt());
		Assert.False(Module1.GetFlagBbz());
		Module1.bca = (nConfig.eBitrate)128;
		// Setting bbz writes every setting, 12 lines in all. The [other] section stays last, and
		// the plug-in's bbz=1 falls among the first 9 lines.
		Module1.SetFlagBbz(true);
		string[] lines = File.ReadAllLines(ini);
		Assert.Equal(12, lines.Length);
		Assert.Equal(new[] { "", "[other]", "bbz=1" }, lines.TakeLast(3));
		Assert.Contains("bbz=1", lines.Take(9));
		Assert.Contains("bbu=0", lines);
		Assert.Contains("bca=128", lines);

		// With the file deleted, saving does not create it, so the earlier lines are written back
		// by hand.
		File.Delete(ini);
		Module1.bbu = true;
		Module1.SetFlagBbz(true);
		Assert.False(File.Exists(ini));
		File.WriteAllLines(ini, lines);

		Module1.bbt = Module1.bbz = false;
		Module1.bca = 0;
		// A new host over the same directory reloads the settings cleared in memory.
		Winamp.Create(Winamp.Directory);
		Winamp.LoadPlugin();
		Assert.True(Module1.GetFlagBbz());
		Assert.True(Module1.GetFlagBbt());
		Assert.False(Module1.GetFlagBbu());
		Assert.Equal(128, (int)Module1.GetBitrate());

		File.AppendAllLines(ini, new[] { "[Test]", "two = 2", " One=1", "word=yes", "minus=-5x" });
		// Code 334 yields the ini path used by the reads below.
		sbyte* file = (sbyte*)Module1.SendMessage(Module1.cdm(), 1024u, 0u, 334);
		fixed (byte* section = "test\0"u8, two = "two\0"u8, one = "one\0"u8, word = "word\0"u8, minus = "minus\0"u8, none = "none\0"u8, other = "other\0"u8)
		{
			// Section and key match despite case and a leading space. For booleans, 1 reads true,
			// 2 and yes read false, and a missing key gives the default. The integer read takes -5
			// from -5x and falls back to 7 for a missing section.
			Assert.True(Module1.ReadPrivateProfileBool((sbyte*)section, (sbyte*)one, false, file));
			Assert.False(Module1.ReadPrivateProfileBool((sbyte*)section, (sbyte*)two, true, file));
			Assert.False(Module1.ReadPrivateProfileBool((sbyte*)section, (sbyte*)word, true, file));
			Assert.True(Module1.ReadPrivateProfileBool((sbyte*)section, (sbyte*)none, true, file));
			Assert.Equal(-5, (int)Module1.GetPrivateProfileIntA((sbyte*)section, (sbyte*)minus, 7, file));
			Assert.Equal(7u, Module1.GetPrivateProfileIntA((sbyte*)other, (sbyte*)word, 7, file));
		}
	}

	[Fact]
	public void LikingMarksTheHistoryItemAndSavesIt()
	{
		Winamp.Create();
		Winamp.LoadPlugin();
		cShowHistory* history = Module1.GetShowHistory();
		Assert.True(history == Module1.GetShowHistory());
		std.HistoryList* list = (std.HistoryList*)history;
		Module1.ClearBuffer(list);
		Module1.InitHistoryCapacity(list, 2);
		var item = (cShowHistory.cShowHistoryItem*)Module1.@new(192);
		TestSupport.SetText(item, "7");
		// One scratch item is copied twice and its id changed between fills. The second item
		// therefore has id 42, text last at 140, count 3 and time 1234.
		var end = Module1.FillUninitialized(list, (cShowHistory.cShowHistoryItem*)*(int*)((byte*)list + 12), 1, item);
		TestSupport.SetText(item, "42");
		TestSupport.SetText((byte*)item + 140, "last");
		*(int*)((byte*)item + 168) = 3;
		*(long*)((byte*)item + 176) = 1234;
		end = Module1.FillUninitialized(list, end, 1, item);
		*(int*)((byte*)list + 16) = (int)end;

		HWND__* window = Module1.MakeWindow(null);
		HWND__* control = Module1.MakeWindow(null, window, 1015);
		byte* panel = (byte*)Module1.@new(108);
		*(int*)(panel + 4) = (int)window;
		*(int*)(panel + 12) = 42;
		string xml = Path.Combine(Winamp.Directory, "history.xml");

		// Liking sets the byte at 76 and gives item 1 preference 1, while item 0 stays at 0. It
		// also repaints the control once and writes every item with its fields as attributes.
		Module1.SetLiked((cShow.cShowPanel*)panel, true);
		Assert.Equal(1, panel[76]);
		Assert.Equal(0, (int)Module1.GetHistoryPreference(Module1.GetItemAt(history, 0)));
		Assert.Equal(1, (int)Module1.GetHistoryPreference(Module1.GetItemAt(history, 1)));
		Assert.Equal(1, Module1.windows[(nint)control].Repaints);
		XElement[] shows = XDocument.Load(xml).Root.Elements().ToArray();
		Assert.Equal(new[] { "7", "42" }, shows.Select(s => (string)s.Attribute("id")));
		Assert.Equal(new[] { "0", "1" }, shows.Select(s => (string)s.Attribute("preference")));
		Assert.Equal("last", (string)shows[1].Attribute("text5"));
		Assert.Equal("3", (string)shows[1].Attribute("count"));
		Assert.Equal("1234", (string)shows[1].Attribute("time"));

		File.Delete(xml);
		// Liking again changes nothing, so neither a repaint nor a write follows.
		Module1.SetLiked((cShow.cShowPanel*)panel, true);
		Assert.False(File.Exists(xml));
		Assert.Equal(1, Module1.windows[(nint)control].Repaints);

		// Unliking sets preference 2 and writes the file again.
		Module1.SetLiked((cShow.cShowPanel*)panel, false);
		Assert.Equal(2, (int)Module1.GetHistoryPreference(Module1.GetItemAt(history, 1)));
		Assert.Equal("2", (string)XDocument.Load(xml).Root.Elements().Last().Attribute("preference"));

		File.Delete(xml);
		*(int*)(panel + 12) = 5;
		// No item has id 5. The panel flag is still set and the control repainted, but no file is
		// written.
		Module1.SetLiked((cShow.cShowPanel*)panel, true);
		Assert.Equal(1, panel[76]);
		Assert.Equal(3, Module1.windows[(nint)control].Repaints);
		Assert.False(File.Exists(xml));
	}
}
