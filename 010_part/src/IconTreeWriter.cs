using Microsoft.Win32;

public sealed class IconTreeWriter : IconWriterBase
{
    public IconTreeWriter()
    {
    }
    private sealed class IconTreeNode
    {
        public bool isLeaf;
        public int depth;
        public uint offset;
        public uint size;
        public uint flags;
        /// <summary>
        /// Each node holds up to eight children; slots start null.
        /// </summary>
        public IconTreeNode[] children = new IconTreeNode[8];
        public IconTreeNode parent;
        public IconTreeNode()
        {
        }
    }
}
