/// <summary>
/// Builder of a tree whose nodes have up to eight children.
/// </summary>
public sealed class NodeTreeBuilder : BaseNodeBuilder
{
    public NodeTreeBuilder()
    {
    }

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
