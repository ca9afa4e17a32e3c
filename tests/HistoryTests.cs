/*
 * Exercises the show history through raw memory. Items are 192-byte blocks with texts at offsets
 * 0, 28, 56, 84, 112 and 140, a count at 168, a 64-bit time at 176 and a preference at 184. The
 * history list keeps its storage start at offset 12 and its end at 16. The first test builds three
 * items by hand, reads them through index and iterator calls, checks the bounds errors and empties
 * the list. The second compares, copies and stamps items, and the third covers date ordering and
 * when a show counts as ready.
 */
using System;
using Xunit;

public unsafe class HistoryTests
{
	/// <summary>
	/// Allocates one 192-byte item from the module's allocator and fills in only the id, name,
	/// count, time and preference.
	/// </summary>
	static cShowHistory.cShowHistoryItem* NewItem(string id, string name, int count, long time, int preference)
	{
		byte* item = (byte*)Module1.@new(192);
		TestSupport.SetText(item, id);
		TestSupport.SetText(item + 28, name);
		*(int*)(item + 168) = count;
		*(long*)(item + 176) = time;
		*(int*)(item + 184) = preference;
		return (cShowHistory.cShowHistoryItem*)item;
	}

	[Fact]
	public void HistoryVectorFillsReadsAndEmpties()
	{
		// The history and its list share one address, so the cast on the next line reads the same
		// block.
		cShowHistory* history = Module1.ClearHistory((cShowHistory*)Module1.@new(24));
		std.HistoryList* list = (std.HistoryList*)history;
		Assert.Equal(0, Module1.GetHistoryCount(history));
		// Capacity for four items is reserved before anything is written, and the new storage
		// start is then read from offset 12.
		Assert.True(Module1.InitHistoryCapacity(list, 4));
		byte* first = (byte*)*(int*)((byte*)list + 12);
		var source = NewItem("7", "a show with a long enough name", 3, 100, 1);
		// Two copies of source are built in the raw slots from first onward, and the slot after
		// the last copy is returned. UninitCopyRange then builds the one item in
		// second..second+192 from there.
		byte* end = (byte*)Module1.FillUninitialized(list, (cShowHistory.cShowHistoryItem*)first, 2, source);
		var second = NewItem("42", "short", 1, 5, 2);
		end = (byte*)Module1.UninitCopyRange(list, second, (cShowHistory.cShowHistoryItem*)((byte*)second + 192), (cShowHistory.cShowHistoryItem*)end);
		*(int*)((byte*)list + 16) = (int)end;
		Assert.Equal(3, Module1.GetHistoryCount(history));
		Assert.Equal(4u, Module1.GetElementCount(list));
		// Element 1 is the second copy of source, so its name at 28 is the long text.
		Assert.Equal("a show with a long enough name", new string(Module1.dcg((std.ElementHolder*)((byte*)Module1.GetElementAt(list, 1) + 28))));
		Assert.Equal("42", TestSupport.Text(Module1.GetItemAt(history, 2)));

		std.VectorIterator2 it, last;
		Module1.MakeBeginIterator(list, &it);
		Module1.MakeEndIterator(list, &last);
		// The distance is end minus begin: three items.
		Assert.Equal(3, Module1.GetIteratorDistance((std.IteratorBase*)&last, (std.IteratorBase*)&it));
		Module1.AdvanceIterator(&it);
		// One step from begin lands on the second copy of source, whose preference is 1.
		Assert.Equal(1, *(int*)((byte*)Module1.GetCurrentItem(&it) + 184));
		Module1.OffsetIterator(&it, 1);
		Assert.Equal("42", TestSupport.Text(Module1.GetCurrentItem(&it)));
		Module1.AdvanceIterator(&it);
		Assert.False(Module1.IsNotEqualIterator((std.IteratorBase*)&it, (std.IteratorBase*)&last));

		std.VectorIterator2 atEnd = last;
		// Index 3 equals the count and throws. Dereferencing the end iterator also throws, and so
		// does moving it back four, because 3 - 4 = -1 lies before the first item.
		Assert.Throws<InvalidOperationException>(() => Module1.GetItemAt(history, 3));
		Assert.Throws<InvalidOperationException>(() => { std.VectorIterator2 at = atEnd; Module1.GetCurrentItem(&at); });
		Assert.Throws<InvalidOperationException>(() => { std.VectorIterator2 at = atEnd; Module1.OffsetIterator(&at, -4); });

		// Clearing drops the storage as well as the items, so the reserved count also falls to
		// zero.
		Module1.ClearBuffer(list);
		Assert.Equal(0, Module1.GetHistoryCount(history));
		Assert.Equal(0u, Module1.GetElementCount(list));
		Module1.DisposeHistory(history);

		// 22369622 × 192 = 4294967424, just past 2^32, so the reservation is refused with this
		// message.
		var error = Assert.Throws<InvalidOperationException>(() => Module1.InitHistoryCapacity(list, 22369622));
		Assert.Equal("vector<T> too long", error.Message);
	}

	[Fact]
	public void HistoryItemsCompareCopyAndStamp()
	{
		// Count and preference sit at int.MinValue and int.MaxValue, whose difference does not fit
		// in an int. CompareByCount still returns -1, so the comparer yields the sign without
		// overflowing.
		var low = NewItem("1", "alpha", int.MinValue, long.MinValue / 2, int.MinValue);
		var high = NewItem("2", "beta", int.MaxValue, long.MaxValue / 2, int.MaxValue);
		Assert.Equal(-1, Module1.CompareByOrdinal(low, high));
		Assert.Equal(1, Module1.CompareByOrdinal(high, low));
		Assert.Equal(-1, Module1.CompareByCount(low, high));
		Assert.Equal(1, Module1.CompareByTimestamp(high, low));
		// gap differs from low only above bit 31 of the time (1 << 32 against 0), so the -1 shows
		// that all 64 bits are compared.
		var gap = NewItem("3", "alpha", 0, 1L << 32, 0);
		*(long*)((byte*)low + 176) = 0;
		Assert.Equal(-1, Module1.CompareByTimestamp(low, gap));
		Assert.Equal(0, Module1.CompareByOrdinal(low, low));
		Assert.True(Module1.CompareByName(low, high) < 0);
		// low and gap share the name alpha, so the name comparison gives 0.
		Assert.Equal(0, Module1.CompareByName(low, gap));
		// The path comparison follows the text at 56, so b/path sorts after a/path.
		TestSupport.SetText((byte*)low + 56, "b/path");
		TestSupport.SetText((byte*)high + 56, "a/path");
		Assert.True(Module1.CompareByPath(low, high) > 0);
		// With equal titles at 112, the artists at 140 decide: artist z sorts after artist a.
		TestSupport.SetText((byte*)low + 112, "same");
		TestSupport.SetText((byte*)high + 112, "same");
		TestSupport.SetText((byte*)low + 140, "artist z");
		TestSupport.SetText((byte*)high + 140, "artist a");
		Assert.True(Module1.CompareByTitleAndArtist(low, high) > 0);

		// copy starts with a long name, and high gets a long fourth text. Copying high and then
		// low must therefore replace long texts with short and empty ones. Afterwards copy holds
		// everything from low.
		TestSupport.SetText((byte*)high + 84, "a fourth string, long enough for its own block");
		var copy = NewItem("9", "a name that is long enough for a block", 0, 0, 0);
		Module1.CopyHistoryItem(copy, high);
		Module1.CopyHistoryItem(copy, low);
		Assert.Equal("alpha", TestSupport.Text((byte*)copy + 28));
		Assert.Equal("", TestSupport.Text((byte*)copy + 84));
		Assert.Equal("artist z", TestSupport.Text((byte*)copy + 140));
		Assert.Equal(int.MinValue, *(int*)((byte*)copy + 184));

		// Stamping adds one to the count (int.MinValue becomes int.MinValue + 1) and sets the time
		// to the current Unix seconds. The range allows five seconds of delay.
		Module1.StampHistoryItem(copy);
		Assert.Equal(int.MinValue + 1, *(int*)((byte*)copy + 168));
		Assert.InRange(*(long*)((byte*)copy + 176), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());

		Assert.Equal(cShowHistory.cShowHistoryItem.ePreference.pNone, Module1.GetHistoryPreference((cShowHistory.cShowHistoryItem*)Module1.@new(192)));
		Module1.SetPreference(copy, cShowHistory.cShowHistoryItem.ePreference.pAvoided);
		Assert.Equal(cShowHistory.cShowHistoryItem.ePreference.pAvoided, Module1.GetHistoryPreference(copy));
	}

	[Fact]
	public void DatesCompareAndShowsNeedTheirStrings()
	{
		// A fresh date is invalid, and two fresh dates compare equal.
		tDate* a = Module1.InitDate((tDate*)Module1.@new(12));
		tDate* b = Module1.InitDate((tDate*)Module1.@new(12));
		Assert.False(Module1.IsValidDate(a));
		Assert.True(Module1.DateEquals(a, b));
		*(int*)a = 12; *(int*)((byte*)a + 4) = 31; *(int*)((byte*)a + 8) = 2020;
		*(int*)b = 1; *(int*)((byte*)b + 4) = 1; *(int*)((byte*)b + 8) = 2021;
		Assert.True(Module1.IsValidDate(a));
		Assert.True(Module1.DateLessThan(a, b));
		Assert.True(Module1.DateGreaterThan(b, a));
		*(int*)((byte*)b + 8) = 2020;
		Assert.True(Module1.DateGreaterThan(a, b));
		*(int*)b = 12; *(int*)((byte*)b + 4) = 30;
		Assert.True(Module1.DateLessThan(b, a));
		Assert.False(Module1.DateEquals(a, b));
		*(int*)((byte*)b + 4) = 32;
		Assert.False(Module1.IsValidDate(b));

		// The show is 188 bytes, with a date at 92 and texts at 8, 36 and 160. Readiness needs the
		// text at 160 and a nonzero first date field, but not a valid date: here only month 5 is
		// set.
		byte* show = (byte*)Module1.@new(188);
		Module1.InitDate((tDate*)(show + 92));
		*(int*)(show + 92) = 5;
		TestSupport.SetText(show + 8, "name");
		TestSupport.SetText(show + 36, "host");
		Assert.False(Module1.IsShowReady((cShow*)show));
		TestSupport.SetText(show + 160, "file");
		Assert.True(Module1.IsShowReady((cShow*)show));
		*(int*)(show + 92) = 0;
		Assert.False(Module1.IsShowReady((cShow*)show));
	}
}
