/*
 * Sends typed calls through the Dispatchable message interface. Each wrapper builds a heap block
 * of argument pointers followed by the values. Dispatch then calls the object's dispatch entry
 * with a message id and frees the block. The wrapper returns the value the object wrote, or defval
 * when the object did not handle the message.
 */
using System;

internal partial class Module1
{
	internal static unsafe api_memmgr* apa;
	internal static unsafe api_service* apb;

	internal static unsafe int cfp(Dispatchable* self, int msg, int defval, uint svc_type)
	{
		int* args = DispatchArguments(1, 4u);
		args[1] = (int)svc_type;
		int ret;
		// ret is read only when the call was handled; otherwise defval is returned and ret's
		// contents are never used.
		return Dispatch(self, msg, &ret, args, 1) ? ret : defval;
	}

	internal static unsafe waServiceFactory* cfq(Dispatchable* self, int msg, int defval, uint svc_type, uint n)
	{
		int* args = DispatchArguments(2, 8u);
		// Two arguments: pointers at args[0] and args[1], values at args[2] and args[3], with
		// args[0] pointing at args[2].
		args[2] = (int)svc_type;
		args[3] = (int)n;
		int ret;
		return (waServiceFactory*)(Dispatch(self, msg, &ret, args, 2) ? ret : defval);
	}

	internal static unsafe waServiceFactory* cfr(Dispatchable* self, int msg, int defval, _GUID guid)
	{
		// The GUID is one argument 16 bytes wide, written across args[1] to args[4], with args[0]
		// pointing at it.
		int* args = DispatchArguments(1, 16u);
		*(_GUID*)(args + 1) = guid;
		int ret;
		return (waServiceFactory*)(Dispatch(self, msg, &ret, args, 1) ? ret : defval);
	}

	internal static unsafe int cfs(Dispatchable* self, int msg, int defval, void* ifc)
	{
		int* args = DispatchArguments(1, 4u);
		args[1] = (int)ifc;
		int ret;
		return Dispatch(self, msg, &ret, args, 1) ? ret : defval;
	}

	internal static unsafe void* cft(Dispatchable* self, int msg, int defval, int global_lock)
	{
		int* args = DispatchArguments(1, 4u);
		args[1] = global_lock;
		int ret;
		return (void*)(Dispatch(self, msg, &ret, args, 1) ? ret : defval);
	}

	internal static unsafe int cfu(Dispatchable* self, int msg, int defval, void* data, int datalen)
	{
		int* args = DispatchArguments(2, 8u);
		args[2] = (int)data;
		args[3] = datalen;
		int ret;
		return Dispatch(self, msg, &ret, args, 2) ? ret : defval;
	}

	internal static unsafe uint* cfv(Dispatchable* self, int msg, int defval, void* data, int datalen, int* w, int* h, ifc_xmlreaderparams* @params)
	{
		int* args = DispatchArguments(5, 20u);
		args[5] = (int)data;
		args[6] = datalen;
		args[7] = (int)w;
		args[8] = (int)h;
		args[9] = (int)@params;
		int ret;
		return (uint*)(Dispatch(self, msg, &ret, args, 5) ? ret : defval);
	}

	internal static unsafe void cfw(Dispatchable* self, int msg, void* ptr)
	{
		int* args = DispatchArguments(1, 4u);
		args[1] = (int)ptr;
		// No result is wanted, so ret is null and the handled flag is dropped.
		Dispatch(self, msg, null, args, 1);
	}

	/// <summary>
	/// The low-memory block Dispatchable::_call hands to _dispatch: count pointers, each to its
	/// argument in the size bytes that follow (4 bytes an argument; a _GUID, passed alone, 16).
	/// </summary>
	static unsafe int* DispatchArguments(int count, uint size)
	{
		int* args = (int*)@new((uint)count * 4u + size);
		for (int i = 0; i < count; i++)
		{
			// Pointer i addresses value slot count + i: for count 2 on a block at b, args[1] holds
			// b + 12.
			args[i] = (int)(args + count + i);
		}
		return args;
	}

	/// <summary>
	/// Calls the object's _dispatch(msg, ret, params, count), vtable slot 0, frees the argument
	/// block, and tells whether the object handled the message.
	/// </summary>
	static unsafe bool Dispatch(Dispatchable* self, int msg, void* ret, int* args, int count)
	{
		int handled = (*(delegate*<Dispatchable*, int, void*, void**, int, int>*)*(int*)self)(self, msg, ret, (void**)args, count);
		delete(args);
		return handled != 0;
	}
}
