// Stand-in for the C runtime imports of the module (msvcr90): operator new and delete, the
// invalid-parameter handler, _time64, wcscmp, fabs, memmove_s, abort, _cexit and the pointer
// encoding. operator new hands out zeroed blocks from one arena mapped below 2 GiB, since the
// module keeps every pointer in a 32-bit int.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	const nint ArenaBase = 0x20000000;
	const nuint ArenaSize = 256u << 20;
	static nint arenaTop;
	static readonly object arenaLock = new object();
	static readonly Dictionary<uint, Stack<nint>> freeBlocks = new Dictionary<uint, Stack<nint>>();
	static readonly nint pointerCookie = (nint)Random.Shared.NextInt64() | 1;

	[DllImport("libc", SetLastError = true)]
	static extern unsafe void* mmap(void* addr, nuint length, int prot, int flags, int fd, nint offset);

	/// <summary>
	/// Each block has an 8-byte header holding its rounded size, so delete can put it back on the
	/// free list of that size.
	/// </summary>
	internal static unsafe void* @new(uint _Size)
	{
		uint size = (_Size + 15u) & ~15u;
		if (size == 0u)
		{
			size = 16u;
		}
		lock (arenaLock)
		{
			if (arenaTop == 0)
			{
				// PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE.
				void* mapped = mmap((void*)ArenaBase, ArenaSize, 3, 0x02 | 0x20 | 0x4000 | 0x100000, -1, 0);
				if ((nint)mapped != ArenaBase)
				{
					throw new OutOfMemoryException("the low-memory arena could not be mapped at 0x20000000");
				}
				arenaTop = ArenaBase;
			}
			byte* block;
			if (freeBlocks.TryGetValue(size, out Stack<nint> stack) && stack.Count > 0)
			{
				block = (byte*)stack.Pop();
				new Span<byte>(block, (int)size).Clear();
			}
			else
			{
				if ((nuint)(arenaTop - ArenaBase) + size + 8u > ArenaSize)
				{
					throw new OutOfMemoryException();
				}
				block = (byte*)arenaTop + 8;
				arenaTop += (nint)size + 8;
			}
			*(uint*)(block - 8) = size;
			return block;
		}
	}

	internal static unsafe void delete(void* _Ptr)
	{
		if (_Ptr == null)
		{
			return;
		}
		lock (arenaLock)
		{
			uint size = *(uint*)((byte*)_Ptr - 8);
			if (!freeBlocks.TryGetValue(size, out Stack<nint> stack))
			{
				freeBlocks[size] = stack = new Stack<nint>();
			}
			stack.Push((nint)_Ptr);
		}
	}

	/// <summary>
	/// The CRT would end the process; here the failure surfaces as an exception.
	/// </summary>
	internal static void _invalid_parameter_noinfo()
	{
		throw new InvalidOperationException("invalid parameter");
	}

	internal static unsafe long _time64(long* _Time)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (_Time != null)
		{
			*_Time = now;
		}
		return now;
	}

	internal static unsafe int wcscmp(char* _Str1, char* _Str2)
	{
		while (*_Str1 == *_Str2 && *_Str1 != '\0')
		{
			_Str1++;
			_Str2++;
		}
		return *_Str1 < *_Str2 ? -1 : (*_Str1 > *_Str2 ? 1 : 0);
	}

	internal static double fabs(double _X)
	{
		return Math.Abs(_X);
	}

	internal static unsafe int memmove_s(void* _Dst, uint _DstSize, void* _Src, uint _MaxCount)
	{
		if (_MaxCount == 0u)
		{
			return 0;
		}
		if (_Dst == null || _Src == null)
		{
			return 22;
		}
		if (_MaxCount > _DstSize)
		{
			return 34;
		}
		Buffer.MemoryCopy(_Src, _Dst, _DstSize, _MaxCount);
		return 0;
	}

	internal static void abort()
	{
		Environment.FailFast("abort() called");
	}

	/// <summary>
	/// This module registers no native exit functions, so there is nothing to run.
	/// </summary>
	internal static void _cexit()
	{
	}

	internal static unsafe void* _encode_pointer(void* ptr)
	{
		return (void*)((nint)ptr ^ pointerCookie);
	}

	internal static unsafe void* _decode_pointer(void* ptr)
	{
		return (void*)((nint)ptr ^ pointerCookie);
	}
}
