using System.Buffers.Binary;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal sealed class DefaultPresenter : IconBuilder
{
	public DefaultPresenter()
	{
	}

	private static readonly byte[] PngSignature = [137, 80, 78, 71, 13, 10, 26, 10];

	/// <summary>
	/// BMP while the image is a DIB; PNG when imageData holds a PNG file.
	/// </summary>
	internal IconCompressionType format;

	public override IconCompressionType GetCompressionMode() => format;

	/// <summary>
	/// Reads one image from a stream that holds just its bytes. A PNG (told by its signature) is kept
	/// whole, the header taking its size and depth from the IHDR; else a DIB: header, palette, XOR
	/// mask, and the rest as the AND mask.
	/// </summary>
	public override void ReadImage(Stream stream)
	{
		byte[] bytes = new byte[stream.Length - stream.Position];
		stream.ReadExactly(bytes);
		format = bytes.AsSpan().StartsWith(PngSignature) ? IconCompressionType.PNG : IconCompressionType.BMP;
		if (format == IconCompressionType.PNG)
		{
			// IHDR: width and height big-endian at 16 and 20, bit depth at 24, colour type at 25.
			int channels = bytes[25] switch { 2 => 3, 4 => 2, 6 => 4, _ => 1 };
			header = new BitmapInfoHeader { HeaderSize = 40, Width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), Height = 2 * BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)), Planes = 1, BitCount = (ushort)(bytes[24] * channels) };
			imageData = bytes;
			return;
		}
		MemoryStream dib = new MemoryStream(bytes);
		header = StreamStructs.Read<BitmapInfoHeader>(dib);
		entries = StreamStructs.Read<PackedColor>(dib, header.ColorsUsed != 0 ? (int)header.ColorsUsed : header.BitCount <= 8 ? 1 << header.BitCount : 0);
		imageData = new byte[Stride(header.Width, header.BitCount) * (header.Height / 2)];
		dib.ReadExactly(imageData);
		maskData = bytes[(int)dib.Position..];
	}

	/// <summary>
	/// Writes the image: the PNG's bytes, or the DIB's header, palette, XOR and AND masks. size is
	/// the byte count of its directory entry (Length), which they add up to.
	/// </summary>
	public override void WriteImage(Stream stream, int size)
	{
		if (format == IconCompressionType.PNG)
		{
			stream.Write(imageData);
			return;
		}
		WriteBitmap(stream, header, entries, imageData, maskData);
	}

	/// <summary>
	/// The image's byte count in the file.
	/// </summary>
	internal int Length => format == IconCompressionType.PNG ? imageData.Length : Unsafe.SizeOf<BitmapInfoHeader>() + Unsafe.SizeOf<PackedColor>() * entries.Length + imageData.Length + maskData.Length;

	/// <summary>
	/// Writes a DIB as an icon file holds it; BitmapIconImage writes its own so.
	/// </summary>
	internal static void WriteBitmap(Stream stream, BitmapInfoHeader header, PackedColor[] palette, byte[] xorMask, byte[] andMask)
	{
		header.Write(stream);
		stream.Write(MemoryMarshal.AsBytes(palette.AsSpan()));
		stream.Write(xorMask);
		stream.Write(andMask);
	}

	/// <summary>
	/// The bytes of one DIB row, which is padded to four bytes.
	/// </summary>
	internal static int Stride(int width, int bitsPerPixel) => (width * bitsPerPixel + 31) / 32 * 4;
}
