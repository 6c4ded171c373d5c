internal sealed partial class FileSignatures
{
    private static readonly byte[] sevenZipSignature = new byte[6] { 55, 122, 188, 175, 39, 28 };

    private static readonly byte[] pngSignature = new byte[8] { 137, 80, 78, 71, 13, 10, 26, 10 };

    /// <summary>
    /// The two RAR signatures share their first six bytes and differ at the seventh, so telling
    /// them apart needs at least seven bytes.
    /// </summary>
    private static readonly byte[] rar5Signature = new byte[8] { 82, 97, 114, 33, 26, 7, 1, 0 };

    private static readonly byte[] rarSignature = new byte[7] { 82, 97, 114, 33, 26, 7, 0 };

    private static readonly byte[] compoundFileSignature = new byte[8] { 208, 207, 17, 224, 161, 177, 26, 225 };

    private static readonly byte[] psdSignature = new byte[4] { 56, 66, 80, 83 };

    private static readonly byte[] flacSignature = new byte[4] { 102, 76, 97, 67 };

    private static readonly byte[] matroskaSignature = new byte[4] { 26, 69, 223, 163 };

    private static readonly byte[] pdfSignature = new byte[5] { 37, 80, 68, 70, 45 };

    /// <summary>
    /// Built once, when the type is first used, and shared by all callers.
    /// </summary>
    private static readonly uint[] crcTable = BuildCrcTable();
}
