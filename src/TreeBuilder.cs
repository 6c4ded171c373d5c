using System.Drawing;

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
