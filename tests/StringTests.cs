using Xunit;

public unsafe class StringTests
{
	[Fact]
	public void WideStringsCopyShortAndLongText()
	{
		byte* a = (byte*)Module1.@new(28);
		byte* b = (byte*)Module1.@new(28);
		TestSupport.SetText(a, "short");
		Module1.dcf((std.ElementHolder*)b, (std.ElementHolder*)a);
		Assert.Equal("short", TestSupport.Text(b));
		TestSupport.SetText(a, "a text longer than the inline buffer");
		Module1.dcf((std.ElementHolder*)b, (std.ElementHolder*)a);
		Assert.Equal("a text longer than the inline buffer", TestSupport.Text(b));
		Assert.False(Module1.IsElementEmpty((std.ElementHolder*)b));
		Module1.DestroyElement((std.ElementHolder*)b);
		Assert.True(Module1.IsElementEmpty((std.ElementHolder*)b));
		Assert.Equal("", TestSupport.Text(b));
	}
}
