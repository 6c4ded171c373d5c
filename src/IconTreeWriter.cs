/*
 * Provides a PageStore whose BuildPalette hands the pixels and colour count to a new TreeBuilder
 * on each call. It also declares a private tree node type with a parent link and eight child
 * slots.
 */
using Microsoft.Win32;

public sealed class IconTreeWriter : PageStore
{
    public IconTreeWriter()
    {
    }

    /// <summary>
    /// TreeBuilder's octree palette.
    /// </summary>
    public override System.Drawing.Color[] BuildPalette(System.Collections.Generic.IEnumerable<System.Drawing.Color> pixels, int colours) => new TreeBuilder().BuildPalette(pixels, colours);
    private sealed class IconTreeNode
    {
        public bool isLeaf;
        public int depth;
        public uint offset;
        public uint size;
        public uint flags;
        public IconTreeNode[] children = new IconTreeNode[8];
        public IconTreeNode parent;
        public IconTreeNode()
        {
        }
    }
}
