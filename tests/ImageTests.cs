/*
 * Drives image decoding. A 24-bit BMP built in memory is passed to InitImageData, which fills a
 * three-int record with width, height and a pixel pointer. The two release calls must free the
 * pixels through the host's memory manager and zero the record. Bytes that are no image leave the
 * record zeroed, and the loader created for them is still released.
 */
using System;
using System.IO;
using Xunit;

public unsafe class ImageTests
{
	/// <summary>
	/// The host started with the plug-in, and the bytes given copied to low memory.
	/// </summary>
	static byte* Start(byte[] bytes)
	{
		Winamp.Create();
		Winamp.LoadPlugin();
		byte* data = (byte*)Module1.@new((uint)bytes.Length);
		bytes.CopyTo(new Span<byte>(data, bytes.Length));
		return data;
	}

	/// <summary>
	/// A two-by-two 24-bit BMP: top row 0x112233, 0x445566; bottom row 0x778899, 0xAABBCC.
	/// </summary>
	static byte[] Bitmap()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write((short)0x4D42);
		// 2 + 13 × 4 = 54 header bytes, which is the pixel offset written third. Two rows of 8
		// bytes add 16, giving the file size of 70 written first.
		foreach (int value in new[] { 70, 0, 54, 40, 2, 2, 0x180001, 0, 16, 0, 0, 0, 0 })
		{
			writer.Write(value);
		}
		// Rows bottom-up, blue-green-red, each padded to 8 bytes.
		foreach (int colour in new[] { 0x778899, 0xAABBCC, -1, 0x112233, 0x445566, -1 })
		{
			// Each -1 stands for the two padding bytes after a row's 6 pixel bytes.
			writer.Write(colour < 0 ? new byte[2] : new[] { (byte)colour, (byte)(colour >> 8), (byte)(colour >> 16) });
		}
		return stream.ToArray();
	}

	[Fact]
	public void BitmapLoadsAndIsFreedOnceThroughTheMemoryManager()
	{
		byte[] bitmap = Bitmap();
		byte* data = Start(bitmap);
		int* image = (int*)Module1.@new(12);
		Module1.InitImageData((tImageData*)image, data, bitmap.Length);
		Assert.Equal(2, image[0]);
		Assert.Equal(2, image[1]);
		nint pixels = image[2];
		// Pixels come out top row first with alpha FF, so the bottom-up rows of the file are
		// reversed.
		Assert.Equal(new[] { 0xFF112233u, 0xFF445566u, 0xFF778899u, 0xFFAABBCCu }, new ReadOnlySpan<uint>((void*)pixels, 4).ToArray());
		Module1.FreeImageData((tImageData*)image);
		// The single freed pointer shows the pixels were released exactly once.
		Assert.Equal(new[] { pixels }, Winamp.Freed);
		Assert.Equal(new int[3], new ReadOnlySpan<int>(image, 3).ToArray());
		Module1.InitImageData((tImageData*)image, data, bitmap.Length);
		nint second = image[2];
		// A second decode is released the other way, and the host records its block after the
		// first.
		Module1.ResetImageData2((tImageData*)image);
		Assert.Equal(new[] { pixels, second }, Winamp.Freed);
		Assert.Equal(new int[3], new ReadOnlySpan<int>(image, 3).ToArray());
	}

	[Fact]
	public void UnreadableBytesLeaveTheRecordEmptyAndReleaseTheLoader()
	{
		byte[] bytes = "no image here"u8.ToArray();
		byte* data = Start(bytes);
		int* image = (int*)Module1.@new(12);
		// The fields are set nonzero first, so the all-zero result shows that the call cleared
		// them.
		image[0] = 5;
		image[1] = 6;
		image[2] = 7;
		Module1.InitImageData((tImageData*)image, data, bytes.Length);
		Assert.Equal(new int[3], new ReadOnlySpan<int>(image, 3).ToArray());
		Assert.Equal(1, Winamp.LoadersCreated);
		Assert.Equal(1, Winamp.LoadersReleased);
	}
}
