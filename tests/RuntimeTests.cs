/*
 * Checks the module's start-up and exit handling. StartModule runs the load stages, sets up an
 * exit list of 32 entries and provides a store object that is released step by step. Functions
 * registered with _AtModuleExit_m run last first, once, when the application domain exits. Facets
 * registered for exit lose one reference, and those whose count reaches zero are freed. A failing
 * exit function is reported inside a new exception that wraps the earlier error.
 */
using System;
using System.Collections.Generic;
using Xunit;

public unsafe class RuntimeTests
{
	static string ran;

	static void A()
	{
		ran += "a";
	}

	static void B()
	{
		ran += "b";
	}

	static void Fail()
	{
		throw new InvalidOperationException("exit function failed");
	}

	[Fact]
	public void StartUpRunsTheLoadStages()
	{
		// Only the start sets this flag: it ran when the assembly loaded.
		Assert.True(Module1.IsExitFlagSet());
		// OnProcessExit puts start-up back to pending, so StartModule can run the stages again and
		// clear it.
		Module1.OnProcessExit(null);
		Assert.True(Module1.IsStartupPending());
		Module1.StartModule();
		Assert.False(Module1.IsStartupPending());
		Assert.Equal(32u, Module1.yy);
		Assert.Equal(32u, Module1.__exit_list_size_app_domain);
		Assert.True(Module1.__onexitbegin_app_domain != null);

		object store = Module1.bza();
		Assert.NotNull(store);
		Module1.EnsureStoreReady();
		// Every release but the last leaves bza returning the same store, and the last release
		// drops it.
		while (Module1.zc > 1)
		{
			Module1.ReleaseStoreRefCount();
			Assert.Same(store, Module1.bza());
		}
		Module1.ReleaseStoreRefCount();
		Assert.True(Module1.zb == null);
	}

	[Fact]
	public void ExitFunctionsRunLastFirstOnce()
	{
		ran = "";
		Module1._initatexit_app_domain();
		// 41 registrations exceed the initial 32 entries, so the list grows. The callback runs
		// them last first (40 b, then a) and clears the list, after which registration fails with
		// -1.
		Module1._AtModuleExit_m(&A);
		for (int i = 0; i < 40; i++)
		{
			Module1._AtModuleExit_m(&B);
		}
		Assert.True(Module1.__exit_list_size_app_domain > 32u);
		Module1.RunAppExitCallback();
		Assert.Equal(new string('b', 40) + "a", ran);
		Assert.True(Module1.__onexitbegin_app_domain == null);
		Assert.Equal(-1, Module1._atexit_m_appdomain(&A));

		ran = "";
		Module1._initatexit_app_domain();
		Module1._AtModuleExit_m(&A);
		Module1.bxv();
		Module1.yj = true;
		Module1.yb = 1;
		Module1.xr = 0;
		Module1.ym = 1;
		Assert.False(Module1.IsStartupPending());
		// The first domain exit runs A and returns start-up to uninitialized. The second runs
		// nothing more, so ran stays a.
		Module1.OnAppDomainExit(null, EventArgs.Empty);
		Module1.OnAppDomainExit(null, EventArgs.Empty);
		Assert.Equal("a", ran);
		Assert.True(Module1.IsStartupPending());
		Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);

		Module1._initatexit_app_domain();
		Module1._AtModuleExit_m(&Fail);
		Exception first = new Exception("load failed");
		// The failing exit function's error is stored under NestedException, and the error passed
		// in becomes the inner exception.
		InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => Module1.FinishExitHandling(null, first));
		Assert.Same(first, error.InnerException);
		Assert.Equal("exit function failed", ((Exception)error.Data["NestedException"]).Message);
	}

	[Fact]
	public void FacetsAreTidiedAtExit()
	{
		Module1._initatexit_app_domain();
		Module1.aav = null;
		byte* first = (byte*)Module1.@new(8);
		byte* second = (byte*)Module1.@new(8);
		byte* shared = (byte*)Module1.@new(8);
		*(int*)(first + 4) = 1;
		*(int*)(second + 4) = 1;
		*(int*)(shared + 4) = 2;
		// The counts sit at offset 4: two facets at 1 and one at 2. Three registrations add only
		// one exit entry, one pointer wide.
		Module1.RegisterFacet((std.locale.facet*)first);
		Module1.RegisterFacet((std.locale.facet*)second);
		Module1.RegisterFacet((std.locale.facet*)shared);
		byte* begin = (byte*)Module1._decode_pointer(Module1.__onexitbegin_app_domain);
		byte* end = (byte*)Module1._decode_pointer(Module1.__onexitend_app_domain);
		Assert.Equal(sizeof(nint), (int)(end - begin));

		// At exit each count drops by one. The two at 1 are freed and return from the allocator,
		// while shared keeps 1 and is not freed.
		Module1.RunAppExitCallback();
		Assert.True(Module1.aav == null);
		Assert.Equal(1, *(int*)(shared + 4));
		// Freed blocks come back first from the arena: the three nodes and the two freed facets.
		HashSet<nint> reused = new HashSet<nint>();
		for (int i = 0; i < 6; i++)
		{
			reused.Add((nint)Module1.@new(8));
		}
		Assert.Contains((nint)first, reused);
		Assert.Contains((nint)second, reused);
		Assert.DoesNotContain((nint)shared, reused);

		byte* message = (byte*)Module1.@new(40);
		"bad index"u8.CopyTo(new Span<byte>(message + 16, 9));
		*(int*)(message + 32) = 9;
		// Both messages are read from the text at 16, whose length 9 is stored at 32.
		Assert.Equal("bad index", new string(Module1.GetLogicErrorMessage((std.logic_error*)message)));
		Assert.Equal("bad index", new string(Module1.GetRuntimeErrorMessage((std.runtime_error*)message)));
	}
}
