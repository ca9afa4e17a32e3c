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

	/// <summary>
	/// Lays out an empty track list as its constructor would: an aux block recording the list, a
	/// head node linked to itself, count 0.
	/// </summary>
	internal static void NewTrackList(void* list)
	{
		std._Aux_cont* aux = Module1.AllocateNodes(null, 1);
		Module1.SetAuxContainer(aux, (std._Container_base_aux*)list);
		*(int*)list = (int)aux;
		std.MapRoot._Node* head = Module1.AllocateNode(null, 1);
		*(int*)head = (int)head;
		*(int*)((byte*)head + 4) = (int)head;
		*(int*)((byte*)list + 20) = (int)head;
		*(int*)((byte*)list + 24) = 0;
	}

	/// <summary>
	/// Appends a track (file at 16, title at 48, first int = number) as push_back would.
	/// </summary>
	internal static void AddTrack(void* list, string file, string title, int number = 0)
	{
		byte* head = (byte*)*(int*)((byte*)list + 20);
		byte* last = (byte*)*(int*)(head + 4);
		byte* node = (byte*)Module1.AllocateNode(null, 1);
		*(int*)(node + 8) = number;
		SetText(node + 8 + 16, file);
		SetText(node + 8 + 48, title);
		*(int*)node = (int)head;
		*(int*)(node + 4) = (int)last;
		*(int*)last = (int)node;
		*(int*)(head + 4) = (int)node;
		*(int*)((byte*)list + 24) += 1;
	}

	/// <summary>
	/// Lays out an empty text-box list the same way.
	/// </summary>
	internal static void NewTextBoxList(void* list)
	{
		std._Aux_cont* aux = Module1.AllocateNodes(null, 1);
		Module1.SetAuxContainer(aux, (std._Container_base_aux*)list);
		*(int*)list = (int)aux;
		std.ListNodeBase._Node* head = Module1.AllocateListNodes(null, 1);
		*(int*)head = (int)head;
		*(int*)((byte*)head + 4) = (int)head;
		*(int*)((byte*)list + 20) = (int)head;
	}
}
