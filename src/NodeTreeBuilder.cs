/// <summary>
/// Builder of a tree whose nodes have up to eight children.
/// </summary>
public sealed class NodeTreeBuilder : PageStore
{
    public NodeTreeBuilder()
    {
    }

    /// <summary>
    /// TreeBuilder's octree palette.
    /// </summary>
    public override System.Drawing.Color[] BuildPalette(System.Collections.Generic.IEnumerable<System.Drawing.Color> pixels, int colours) => new TreeBuilder().BuildPalette(pixels, colours);

    private sealed class TreeNode
    {
        public bool isLeaf;
        public int depth;
        public uint originX;
        public uint originY;
        public uint extent;
        public TreeNode parent;
        /// <summary>
        /// Eight slots are allocated for every node, leaves included; unused slots stay null.
        /// </summary>
        public TreeNode[] children = new TreeNode[8];
        public TreeNode()
        {
        }
    }
}
