/// <summary>
/// 常见文件格式的文件头签名
/// </summary>
internal sealed partial class FileSignatures
{
    public FileSignatures()
    {

    }

    private static readonly byte[] sevenZipSignature = new byte[] { 55, 122, 188, 175, 39, 28 };

    private static readonly byte[] pngSignature = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };

    private static readonly byte[] rar5Signature = new byte[] { 82, 97, 114, 33, 26, 7, 1, 0 };

    /// <summary>
    /// Shares its first six bytes with the signature above and differs at the seventh, so a match
    /// must compare at least seven bytes.
    /// </summary>
    private static readonly byte[] rar4Signature = new byte[] { 82, 97, 114, 33, 26, 7, 0 };

    private static readonly byte[] compoundFileSignature = new byte[] { 208, 207, 17, 224, 161, 177, 26, 225 };

    private static readonly byte[] psdSignature = new byte[] { 56, 66, 80, 83 };

    private static readonly byte[] flacSignature = new byte[] { 102, 76, 97, 67 };

    private static readonly byte[] ebmlSignature = new byte[] { 26, 69, 223, 163 };

    private static readonly byte[] pdfSignature = new byte[] { 37, 80, 68, 70, 45 };

    /// <summary>
    /// Built once on first use of the type and shared by all instances.
    /// </summary>
    private static readonly uint[] table = BuildTable();
}
