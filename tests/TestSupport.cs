using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out what the module's missing constructors would make, with the module's own functions
/// and low memory.
/// </summary>
internal static unsafe class TestSupport
{
	/// <summary>
	/// Fills a wide string holder with text, the way a std::wstring constructor would: a copy
	/// from a holder that carries the text in its own block.
	/// </summary>
	internal static void SetText(void* holder, string text)
	{
		byte* source = (byte*)Module1.@new(28);
		char* block = (char*)Module1.@new((uint)(text.Length + 1) * 2);
		text.AsSpan().CopyTo(new Span<char>(block, text.Length));
		*(int*)(source + 4) = (int)block;
		*(int*)(source + 20) = text.Length;
		*(int*)(source + 24) = Math.Max(text.Length, 8);
		Module1.dcf((std.ElementHolder*)holder, (std.ElementHolder*)source);
		Module1.DestroyElement((std.ElementHolder*)source);
		Module1.delete(source);
	}

	internal static string Text(void* holder)
	{
		return new string(Module1.dcg((std.ElementHolder*)holder));
	}
}
