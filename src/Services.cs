using System;

internal partial class Module1
{
	internal static unsafe api_memmgr* apa;
	internal static unsafe api_service* apb;

	internal static unsafe int cfp(Dispatchable* self, int msg, int defval, uint svc_type)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe waServiceFactory* cfq(Dispatchable* self, int msg, int defval, uint svc_type, uint n)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe waServiceFactory* cfr(Dispatchable* self, int msg, int defval, _GUID guid)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe int cfs(Dispatchable* self, int msg, int defval, void* ifc)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe void* cft(Dispatchable* self, int msg, int defval, int global_lock)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe int cfu(Dispatchable* self, int msg, int defval, void* data, int datalen)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe uint* cfv(Dispatchable* self, int msg, int defval, void* data, int datalen, int* w, int* h, ifc_xmlreaderparams* @params)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

	internal static unsafe void cfw(Dispatchable* self, int msg, void* ptr)
	{
		throw new NotImplementedException("GAPS.md section E");
	}

}
