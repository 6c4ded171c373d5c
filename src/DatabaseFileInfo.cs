using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using Mibetix.Common.Database.Entity;
using System.Buffers.Binary;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
internal unsafe partial struct ExtendedHeader
{
	public ushort FieldOne;

	public ushort FieldTwo;

	public ushort FieldThree;

	public ushort FieldFour;

	public ushort FieldFive;

	public ushort FieldSix;

	public ushort FieldSeven;

	public ushort FieldEight;

	public ushort FieldNine;

	public ushort FieldTen;

	public ushort FieldEleven;

	public ushort FieldTwelve;

	public ushort FieldThirteen;

	public ushort FieldFourteen;

	/// <summary>
	/// Fixed buffer of four shorts inline in the struct; Pack = 2 keeps it on a two-byte boundary
	/// with no extra padding.
	/// </summary>
	public fixed short Locator[4];

	public ushort FieldSixteen;

	public ushort FieldSeventeen;

	public fixed short Descriptor[10];

	public uint Checksum;

	public ExtendedHeader(System.IO.Stream stream)
	{
		// Cleared before Read so the fixed buffers and Checksum start at zero if the stream ends
		// early.
		this = default(ExtendedHeader);
		Read(stream);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void Read(System.IO.Stream stream) => this = StreamStructs.Read<ExtendedHeader>(stream);
}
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
public sealed class TreeBuilder : PageStore
{
	public TreeBuilder()
	{
	}

	/// <summary>
	/// An octree of the pixels' colours, a level for each bit of red, green and blue from the highest:
	/// while it has more leaves than colours, the deepest node with children takes in its leaves. A
	/// leaf gives the average of its pixels, so with no more colours than asked each is kept exactly.
	/// </summary>
	public override Color[] BuildPalette(IEnumerable<Color> pixels, int colours)
	{
		TreeNode root = new TreeNode();
		List<TreeNode>[] levels = new List<TreeNode>[8];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = new List<TreeNode>();
		}
		levels[0].Add(root);
		int leaves = 0;
		foreach (Color pixel in pixels)
		{
			TreeNode node = root;
			while (!node.isLeaf)
			{
				int shift = 7 - node.depth;
				int index = (pixel.R >> shift & 1) << 2 | (pixel.G >> shift & 1) << 1 | (pixel.B >> shift & 1);
				if (node.children[index] == null)
				{
					TreeNode child = new TreeNode { depth = node.depth + 1, parent = node, isLeaf = node.depth == 7 };
					node.children[index] = child;
					if (child.isLeaf)
					{
						leaves++;
					}
					else
					{
						levels[child.depth].Add(child);
					}
				}
				node = node.children[index]!;
			}
			node.count++;
			node.red += pixel.R;
			node.green += pixel.G;
			node.blue += pixel.B;
			while (leaves > colours)
			{
				leaves -= Reduce(levels);
			}
		}
		List<Color> palette = new List<Color>();
		Collect(root, palette);
		return palette.ToArray();
	}

	/// <summary>
	/// Makes the last node of the deepest level that has any a leaf holding its children's pixels;
	/// gives back how many leaves fewer there are.
	/// </summary>
	private static int Reduce(List<TreeNode>[] levels)
	{
		List<TreeNode> level = levels.Last(nodes => nodes.Count > 0);
		TreeNode node = level[^1];
		level.RemoveAt(level.Count - 1);
		int merged = 0;
		for (int i = 0; i < node.children.Length; i++)
		{
			TreeNode? child = node.children[i];
			if (child == null)
			{
				continue;
			}
			node.count += child.count;
			node.red += child.red;
			node.green += child.green;
			node.blue += child.blue;
			node.children[i] = null;
			merged++;
		}
		node.isLeaf = true;
		return merged - 1;
	}

	private static void Collect(TreeNode node, List<Color> palette)
	{
		if (node.isLeaf)
		{
			palette.Add(Color.FromArgb((int)(node.red / node.count), (int)(node.green / node.count), (int)(node.blue / node.count)));
			return;
		}
		foreach (TreeNode? child in node.children)
		{
			if (child != null)
			{
				Collect(child, palette);
			}
		}
	}

	private sealed class TreeNode
	{
		public bool isLeaf;

		public int depth;

		public uint startIndex;

		public uint endIndex;

		public uint count;

		public TreeNode? parent;

		public TreeNode?[] children = new TreeNode?[8];

		/// <summary>
		/// The sums of the pixels' red, green and blue; count is how many pixels.
		/// </summary>
		public ulong red, green, blue;
	}
}
public static partial class LinqCaches
{
	public static readonly List<DriveSnapshot> Records = new List<DriveSnapshot>();
}
