using System;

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

	internal static unsafe int WritePrivateProfileInt(sbyte* lpAppName, sbyte* lpKeyName, int value, sbyte* lpFileName)
	{
		throw new NotImplementedException("GAPS.md section D");
	}

	internal static unsafe void OnConfigChanged()
	{
		throw new NotImplementedException("GAPS.md section D");
	}

	internal static unsafe cShowHistory* GetShowHistory()
	{
		throw new NotImplementedException("GAPS.md section D");
	}

	internal static unsafe cShowHistory.cShowHistoryItem* FindHistoryItem(cShowHistory* self, int showId)
	{
		throw new NotImplementedException("GAPS.md section D");
	}

	internal static unsafe void SaveHistory(cShowHistory* self)
	{
		throw new NotImplementedException("GAPS.md section D");
	}

}
