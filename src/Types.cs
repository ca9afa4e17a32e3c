/*
 * Declares the plugin's native classes as size-only structs whose nesting follows the native
 * classes. All fields are reached by byte offset, so each Size must equal the native size. Only
 * the enums carry values that managed code compares.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The window handle sits at offset 4, the slot the tests fill.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] internal struct cDisplayPanel { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct cPanelableItem { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] internal struct tImageData { }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] internal struct tDate { }

/// <summary>
/// A show: the panel-item base (panel pointer at 4), strings at 8 and 36, its track list at 64,
/// its date at 92 and strings at 104, 132 and 160.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 188), NativeCppClass]
internal struct cShow
{
	/// <summary>
	/// Ints at 0, 4, 8 and 12, the file string at 16, a flag byte at 44, the title string at 48.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 76), NativeCppClass] internal struct tTrack { }

	[StructLayout(LayoutKind.Sequential, Size = 108), NativeCppClass]
	internal struct cShowPanel
	{
		[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
		internal struct cTextDisplay
		{
			[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass] internal struct cTextBox { }
		}
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
internal struct cShowHistory
{
	[StructLayout(LayoutKind.Sequential, Size = 192), NativeCppClass]
	internal struct cShowHistoryItem
	{
		internal enum ePreference { pNone, pPreferred, pAvoided }
	}
}

/// <summary>
/// 260 bytes, with the status int at 12 and the worker thread id at 256, its last 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 260), NativeCppClass]
internal struct cShowFinder
{
	/// <summary>
	/// Values run from 0 in declaration order and cvo reads them from offset 12 of the finder, so
	/// zeroed memory reads as eStatus_Disabled; ConnectError's 5 is the lParam the tests see
	/// posted.
	/// </summary>
	internal enum eStatus
	{
		eStatus_Disabled,
		eStatus_Checking,
		eStatus_Connected,
		eStatus_BadVersion,
		eStatus_NotAuthorised,
		eStatus_ConnectError,
		eStatus_Disconnected,
		eStatus_Excluded,
	}
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct cInfoItem
{
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
	internal struct cInfoDisplayPanel
	{
		/// <summary>
		/// Two 28-byte narrow strings at 0 and 28; the tests show the info dialog putting them into
		/// controls 1003 and 1004.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass] internal struct MessageInfoStruct { }
	}
}

[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct cShowStreamer { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct cXmlReader { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct cXmlWriter { }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] internal struct cXmlFileReader { }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] internal struct ArchiveSearch { }

namespace nConfig
{
	internal enum eBitrate { }
}
