using System;

/// <summary>
/// std::wstring (std.ElementHolder) and std::string (std.CopyableBlock), 28 bytes each: the text
/// sits inline at offset 4 while the capacity at offset 24 is below 16 bytes' worth of
/// characters, else offset 4 holds a pointer to a low-memory block; the length is at offset 20.
/// An all-zero holder is an empty string.
/// </summary>
internal partial class Module1
{
	internal static unsafe byte* GetStringText(void* self, int width)
	{
		if (*(uint*)((nint)self + 24) < (uint)(16 / width))
		{
			return (byte*)((nint)self + 4);
		}
		return (byte*)*(int*)((nint)self + 4);
	}

	internal static unsafe void AssignString(void* self, void* other, int width)
	{
		if (self == other)
		{
			return;
		}
		uint inlineCapacity = (uint)(16 / width) - 1u;
		uint capacity = *(uint*)((nint)self + 24);
		uint length = *(uint*)((nint)other + 20);
		if (length > (capacity > inlineCapacity ? capacity : inlineCapacity))
		{
			byte* block = (byte*)@new((length + 1u) * (uint)width);
			if (capacity > inlineCapacity)
			{
				delete((void*)*(int*)((nint)self + 4));
			}
			*(int*)((nint)self + 4) = (int)block;
			*(uint*)((nint)self + 24) = length;
		}
		else if (capacity < inlineCapacity)
		{
			*(uint*)((nint)self + 24) = inlineCapacity;
		}
		byte* text = GetStringText(self, width);
		Buffer.MemoryCopy(GetStringText(other, width), text, (length + 1u) * (uint)width, length * (uint)width);
		new Span<byte>(text + length * (uint)width, width).Clear();
		*(uint*)((nint)self + 20) = length;
	}

	internal static unsafe void DestroyString(void* self, int width)
	{
		if (*(uint*)((nint)self + 24) >= (uint)(16 / width))
		{
			delete((void*)*(int*)((nint)self + 4));
		}
		new Span<byte>((void*)((nint)self + 4), 16).Clear();
		*(int*)((nint)self + 20) = 0;
		*(int*)((nint)self + 24) = 16 / width - 1;
	}

	internal static unsafe void dcf(std.ElementHolder* self, std.ElementHolder* other)
	{
		AssignString(self, other, 2);
	}

	internal static unsafe char* dcg(std.ElementHolder* self)
	{
		return (char*)GetStringText(self, 2);
	}

	internal static unsafe bool IsElementEmpty(std.ElementHolder* self)
	{
		return *(int*)((nint)self + 20) == 0;
	}

	internal static unsafe void DestroyElement(std.ElementHolder* self)
	{
		DestroyString(self, 2);
	}

	internal static unsafe void dbt(std.CopyableBlock* self, std.CopyableBlock* other)
	{
		AssignString(self, other, 1);
	}

	internal static unsafe void dbu(std.CopyableBlock* self)
	{
		DestroyString(self, 1);
	}

	internal static unsafe sbyte* dbv(std.CopyableBlock* self)
	{
		return (sbyte*)GetStringText(self, 1);
	}
}
