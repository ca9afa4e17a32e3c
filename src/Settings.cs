/*
 * Keeps the plug-in's settings and its show history. The seven flags and the bitrate live in one
 * section of the host's INI file (path answered by message 334), each under a key named as its
 * field; init reads them there and OnConfigChanged writes them back. The history is built on first
 * request and shared through one static pointer; items are found by their decimal id and rewritten
 * to history.xml in the directory answered by message 335.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

internal partial class Module1
{
	internal static bool bbt;
	internal static bool bbu;
	internal static bool bbv;
	internal static bool bbw;
	internal static bool bbx;
	internal static bool bby;
	internal static bool bbz;
	internal static nConfig.eBitrate bca;

	/// <summary>
	/// Set only by GetShowHistory, which creates it on first use; later calls answer the same
	/// block.
	/// </summary>
	static unsafe cShowHistory* showHistory;

	/// <summary>
	/// The INI section of the settings (ANSI); their keys are named as the fields.
	/// </summary>
	static ReadOnlySpan<byte> SettingsSection => "Show streamer\0"u8;

	internal static unsafe int WritePrivateProfileInt(sbyte* lpAppName, sbyte* lpKeyName, int value, sbyte* lpFileName)
	{
		// Twelve bytes fit the longest int, "-2147483648" (11 characters), plus a NUL. The span
		// covers only 11 of them, and @new hands out zeroed blocks, so byte 11 always stays the
		// terminator.
		byte* text = (byte*)@new(12);
		value.TryFormat(new Span<byte>(text, 11), out _, default, CultureInfo.InvariantCulture);
		int result = WritePrivateProfileStringA(lpAppName, lpKeyName, (sbyte*)text, lpFileName);
		delete(text);
		return result;
	}

	/// <summary>
	/// Saves the flags and the bitrate to the host's INI file (334).
	/// </summary>
	internal static unsafe void OnConfigChanged()
	{
		sbyte* file = (sbyte*)SendMessage(cdm(), 1024u, 0u, 334);
		fixed (byte* section = SettingsSection, t = "bbt\0"u8, u = "bbu\0"u8, v = "bbv\0"u8, w = "bbw\0"u8, x = "bbx\0"u8, y = "bby\0"u8, z = "bbz\0"u8, a = "bca\0"u8)
		{
			WritePrivateProfileBool((sbyte*)section, (sbyte*)t, bbt, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)u, bbu, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)v, bbv, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)w, bbw, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)x, bbx, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)y, bby, file);
			WritePrivateProfileBool((sbyte*)section, (sbyte*)z, bbz, file);
			WritePrivateProfileInt((sbyte*)section, (sbyte*)a, (int)bca, file);
		}
	}

	internal static unsafe cShowHistory* GetShowHistory()
	{
		if (showHistory == null)
		{
			showHistory = ClearHistory((cShowHistory*)@new(24));
		}
		return showHistory;
	}

	/// <summary>
	/// The item whose first string is the show id in decimal, else null.
	/// </summary>
	internal static unsafe cShowHistory.cShowHistoryItem* FindHistoryItem(cShowHistory* self, int showId)
	{
		// Matching is exact ordinal string equality: id 42 matches "42" but not "042" or " 42".
		string id = showId.ToString(CultureInfo.InvariantCulture);
		for (int i = 0; i < GetHistoryCount(self); i++)
		{
			cShowHistory.cShowHistoryItem* item = GetItemAt(self, i);
			if (new string(dcg((std.ElementHolder*)item)) == id)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Rewrites history.xml in the host's INI directory (335): one element per item with its six
	/// strings, count (168), time (176) and preference (184).
	/// </summary>
	internal static unsafe void SaveHistory(cShowHistory* self)
	{
		string path = Path.Combine(new string((sbyte*)SendMessage(cdm(), 1024u, 0u, 335)), "history.xml");
		// XmlWriter.Create replaces any existing file, and the using block flushes and closes it.
		using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
		{
			writer.WriteStartElement("history");
			for (int i = 0; i < GetHistoryCount(self); i++)
			{
				cShowHistory.cShowHistoryItem* item = GetItemAt(self, i);
				writer.WriteStartElement("show");
				for (int n = 0; n < 6; n++)
				{
					// The six strings are 28-byte holders laid end to end at offsets 0, 28, …,
					// 140. The first is written as "id", the rest as text1 to text5.
					writer.WriteAttributeString(n == 0 ? "id" : "text" + n, new string(dcg((std.ElementHolder*)((nint)item + n * 28))));
				}
				writer.WriteAttributeString("count", XmlConvert.ToString(*(int*)((nint)item + 168)));
				writer.WriteAttributeString("time", XmlConvert.ToString(*(long*)((nint)item + 176)));
				writer.WriteAttributeString("preference", XmlConvert.ToString(*(int*)((nint)item + 184)));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
