public sealed class ColorOctree : Quantizer
{
    public ColorOctree()
    {
    }

    private sealed class OctreeNode
    {
        public ColorOctree.OctreeNode parent;
        public bool IsLeaf;
        public int Level;
        public uint redSum;
        public uint greenSum;
        public uint blueSum;
        public ColorOctree.OctreeNode[] children = new ColorOctree.OctreeNode[8];

        public OctreeNode()
        {
        }
    }
}
