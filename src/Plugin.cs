using System;

internal partial class Module1
{
	internal static bool aom;
	internal static int aor;
	internal static bool aos;
	internal static unsafe cPanelableItem* aot;
	internal static unsafe cPanelableItem* aou;
	internal static unsafe delegate*<HWND__*, uint, uint, int, int> aox;
	internal static unsafe HWND__* aoz;
	internal static unsafe nAppMain.winampMediaLibraryPlugin* pluginRecord;
	internal static unsafe cShowStreamer* streamer;
	const int PluginRecordVersion = 1;

	/// <summary>
	/// The plug-in record the host asks for: version at 0, description at 4; the host fills the
	/// windows and instance at 20, 24 and 28.
	/// </summary>
	internal static unsafe nAppMain.winampMediaLibraryPlugin* winampGetMediaLibraryPlugin()
	{
		if (pluginRecord == null)
		{
			ReadOnlySpan<byte> description = "Show streamer\0"u8;
			byte* text = (byte*)@new((uint)description.Length);
			description.CopyTo(new Span<byte>(text, description.Length));
			pluginRecord = (nAppMain.winampMediaLibraryPlugin*)@new(32);
			*(int*)pluginRecord = PluginRecordVersion;
			*(int*)((nint)pluginRecord + 4) = (int)text;
		}
		return pluginRecord;
	}

	internal static unsafe int init()
	{
		streamer = SetPlugin((cShowStreamer*)@new(4), winampGetMediaLibraryPlugin());
		sbyte* file = (sbyte*)SendMessage(cdm(), 1024u, 0u, 334);
		fixed (byte* section = SettingsSection, t = "bbt\0"u8, u = "bbu\0"u8, v = "bbv\0"u8, w = "bbw\0"u8, x = "bbx\0"u8, y = "bby\0"u8, z = "bbz\0"u8, a = "bca\0"u8)
		{
			bbt = ReadPrivateProfileBool((sbyte*)section, (sbyte*)t, false, file);
			bbu = ReadPrivateProfileBool((sbyte*)section, (sbyte*)u, false, file);
			bbv = ReadPrivateProfileBool((sbyte*)section, (sbyte*)v, false, file);
			bbw = ReadPrivateProfileBool((sbyte*)section, (sbyte*)w, false, file);
			bbx = ReadPrivateProfileBool((sbyte*)section, (sbyte*)x, false, file);
			bby = ReadPrivateProfileBool((sbyte*)section, (sbyte*)y, false, file);
			bbz = ReadPrivateProfileBool((sbyte*)section, (sbyte*)z, false, file);
			bca = (nConfig.eBitrate)GetPrivateProfileIntA((sbyte*)section, (sbyte*)a, 0, file);
		}
		aox = (delegate*<HWND__*, uint, uint, int, int>)SetWindowLongPtrA(cdm(), -4, (nint)(delegate*<HWND__*, uint, uint, int, int>)&PanelWindowProc);
		apb = (api_service*)SendMessage(cdm(), 1024u, 0u, 3025);
		_GUID memoryManager;
		*(Guid*)&memoryManager = Winamp.MemoryManagerGuid;
		apa = (api_memmgr*)CreateServiceInterface(GetServiceFactoryByGuid(apb, memoryManager), 1);
		return 0;
	}

	/// <summary>
	/// The host's main window: hwndWinampParent (20) of the streamer's record.
	/// </summary>
	internal static unsafe HWND__* cdm()
	{
		return (HWND__*)*(int*)((nint)(*(int*)streamer) + 20);
	}

	/// <summary>
	/// While the plug-in is on it keeps the playlist, and says so.
	/// </summary>
	internal static unsafe void ccn()
	{
		fixed (byte* text = "The playlist is kept by the show while show mode is on.\0"u8)
		{
			MessageBox(cdm(), (sbyte*)text, (sbyte*)*(int*)((nint)(*(int*)streamer) + 4), 0u);
		}
	}

	/// <summary>
	/// Title hooks: 851 fills a waHookTitleStructW, 3027 answers "title" of an
	/// extendedFileInfoStructW, for files that are tracks of the shows.
	/// </summary>
	internal static unsafe bool cdf(uint wParam, int lParam)
	{
		cShow* show;
		cShow.tTrack* track = FindShowTrack((char*)*(int*)(nint)wParam, &show);
		if (track == null)
		{
			return false;
		}
		char* dest;
		int size;
		if (lParam == 851)
		{
			// filename 0, title buffer 4 (2048 characters), length 8.
			dest = (char*)*(int*)((nint)wParam + 4);
			size = 2048;
			*(int*)((nint)wParam + 8) = -1;
		}
		else
		{
			// filename 0, metadata name 4, ret 8, retlen 12.
			fixed (char* title = "title")
			{
				if (wcscmp((char*)*(int*)((nint)wParam + 4), title) != 0)
				{
					return true;
				}
			}
			dest = (char*)*(int*)((nint)wParam + 8);
			size = *(int*)((nint)wParam + 12);
		}
		string text = new string(dcg((std.ElementHolder*)((nint)track + 48)));
		int length = Math.Min(text.Length, size - 1);
		text.AsSpan(0, length).CopyTo(new Span<char>(dest, length));
		dest[length] = '\0';
		return true;
	}

	/// <summary>
	/// At the end of the playlist after a track ended by itself: enqueues the show's track that
	/// follows the playing one, if there is one.
	/// </summary>
	internal static unsafe void cdq()
	{
		cShow* show;
		cShow.tTrack* track = FindShowTrack((char*)SendMessage(cdm(), 1024u, 0u, 3031), &show);
		if (track == null)
		{
			return;
		}
		std.NodeTree* tracks = (std.NodeTree*)((nint)show + 64);
		std.NodeTree.EpEquality next;
		std.NodeTree.EpEquality end;
		InitIterator(&next, (std.MapRoot._Node*)((nint)track - 8), tracks);
		IncrementIterator(&next);
		if (!IteratorNotEqual(&next, CopyEpEqAtBase(tracks, &end)))
		{
			return;
		}
		track = DereferenceIterator(&next);
		// enqueueFileWithMetaStructW: filename 0, title 4, length 8.
		int* info = (int*)@new(12);
		*info = (int)dcg((std.ElementHolder*)((nint)track + 16));
		*(int*)((nint)info + 4) = (int)dcg((std.ElementHolder*)((nint)track + 48));
		*(int*)((nint)info + 8) = -1;
		IncrementAor();
		SendMessage(cdm(), 1024u, (uint)info, 1100);
		DecrementAor();
		delete(info);
	}

	/// <summary>
	/// Leaves show mode: the shows' tracks leave the playlist, and the plug-in turns off.
	/// </summary>
	internal static unsafe void cds()
	{
		IncrementAor();
		RefreshItems();
		DecrementAor();
		SetEnable(false);
	}

	/// <summary>
	/// The show's track whose file is filename, else null.
	/// </summary>
	internal static unsafe void* coh(cShow* self, char* filename)
	{
		std.NodeTree* tracks = (std.NodeTree*)((nint)self + 64);
		std.NodeTree.EpEquality it;
		std.NodeTree.EpEquality end;
		CopyEpEqAtBase(tracks, &end);
		for (CopyEpEqFromIndex(tracks, &it); IteratorNotEqual(&it, &end); IncrementIterator(&it))
		{
			cShow.tTrack* track = DereferenceIterator(&it);
			if (wcscmp(dcg((std.ElementHolder*)((nint)track + 16)), filename) == 0)
			{
				return track;
			}
		}
		return null;
	}

	/// <summary>
	/// The track of aou, else of aot, whose file is filename; its show goes to show.
	/// </summary>
	static unsafe cShow.tTrack* FindShowTrack(char* filename, cShow** show)
	{
		*show = (cShow*)aou;
		void* track = aou != null ? coh(*show, filename) : null;
		if (track == null && aot != null)
		{
			*show = (cShow*)aot;
			track = coh(*show, filename);
		}
		return (cShow.tTrack*)track;
	}
}
