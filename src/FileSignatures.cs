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

    /// <summary>
    /// The media families a header tells, as the duplicate results' tabs number them; 0 is none.
    /// </summary>
    public const int None = 0, Images = 1, Audio = 2, Video = 3, Documents = 4, Archives = 5;

    /// <summary>
    /// The CRC-32 table of the reflected polynomial 0xEDB88320, one entry per byte value.
    /// </summary>
    private static uint[] BuildTable()
    {
        var entries = new uint[256];
        for (uint value = 0; value < entries.Length; value++)
        {
            uint crc = value;
            for (int bit = 0; bit < 8; bit++)
            {
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }

            entries[value] = crc;
        }

        return entries;
    }

    /// <summary>
    /// The CRC-32 of the bytes, as zip and PNG compute it.
    /// </summary>
    public static uint Crc32(ReadOnlySpan<byte> bytes)
    {
        uint crc = uint.MaxValue;
        foreach (byte value in bytes)
        {
            crc = table[(crc ^ value) & 0xFF] ^ (crc >> 8);
        }

        return ~crc;
    }

    /// <summary>
    /// The media family of the file whose first bytes are the header. Each signature is compared
    /// whole, so the two RAR ones are told apart at their seventh byte.
    /// </summary>
    public static int GetMediaType(ReadOnlySpan<byte> header)
    {
        if (header.StartsWith(pngSignature) || header.StartsWith(psdSignature)) return Images;
        if (header.StartsWith(flacSignature)) return Audio;
        if (header.StartsWith(ebmlSignature)) return Video;
        if (header.StartsWith(pdfSignature) || header.StartsWith(compoundFileSignature)) return Documents;
        if (header.StartsWith(sevenZipSignature) || header.StartsWith(rar5Signature) || header.StartsWith(rar4Signature)) return Archives;
        return None;
    }
}
