
/// <summary>
/// Produces a colour palette from a sequence of pixels and a colour count by handing both to a new
/// TreeBuilder on each call, so nothing is kept between calls. OctreeNode holds a parent link, a
/// level, a leaf flag, red, green and blue sums and eight child slots.
/// </summary>
public sealed class ColorOctree : PageStore
{
    public ColorOctree()
    {
    }

    /// <summary>
    /// TreeBuilder's octree palette.
    /// </summary>
    public override System.Drawing.Color[] BuildPalette(System.Collections.Generic.IEnumerable<System.Drawing.Color> pixels, int colours) => new TreeBuilder().BuildPalette(pixels, colours);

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
