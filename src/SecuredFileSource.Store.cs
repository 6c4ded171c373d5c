using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;
using Mibetix.Common.Database.Entity;

/// <summary>
/// The password manager's database: a SQLite file of categories and entries whose contents are
/// encrypted (AES-GCM) with a key made from the master password (PBKDF2-SHA256 over a random salt
/// kept in the file). Names stay plain text.
/// </summary>
public sealed partial class SecuredFileSource
{
    private const int SaltSize = 16;
    private const int KeySize = 32;
    private const int NonceSize = 12;
    private const int TagSize = 16;
    private const int Iterations = 600_000;

    private const string KeyTable = "Key";

    private byte[] key = [];

    /// <summary>
    /// The folder of the database file; without a path, the program's data folder.
    /// </summary>
    public string ArchiveFolder { get; private set; } = DictionaryExtensions.GetDataFolder();

    public string ArchiveFileName { get; private set; } = string.Empty;

    public string Extension { get; private set; } = string.Empty;

    /// <summary>
    /// The text the file keeps encrypted: it decrypts only with the right key.
    /// </summary>
    public string SignatureFieldString { get; private set; } = string.Empty;

    public string Comment { get; private set; } = string.Empty;

    /// <summary>
    /// False when the file is not a database of this kind or the password does not open it.
    /// </summary>
    public bool IsReadable { get; private set; }

    /// <summary>
    /// The master password in plain text, set only while the key is made.
    /// </summary>
    private string ReadableArchiveFilePassword { get; set; } = string.Empty;

    /// <summary>
    /// Opens the file and makes the key: a new or empty file gets a random salt and the signature
    /// encrypted as its check; any other file must hold the key row and its check must decrypt.
    /// </summary>
    private void InitPasswordAdvancedProperties()
    {
        databasePath = Path.Combine(ArchiveFolder, ArchiveFileName);
        CreateDatabaseFolder();
        connection.ConnectionString = new SqliteConnectionStringBuilder { DataSource = databasePath, Pooling = false }.ToString();
        try
        {
            connection.Open();
            if ((long)Command("SELECT count(*) FROM sqlite_master").ExecuteScalar()! == 0)
            {
                byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
                key = Rfc2898DeriveBytes.Pbkdf2(ReadableArchiveFilePassword, salt, Iterations, HashAlgorithmName.SHA256, KeySize);
                Command($"CREATE TABLE \"{KeyTable}\" (Salt BLOB NOT NULL, Signature BLOB NOT NULL)").ExecuteNonQuery();
                var insert = Command($"INSERT INTO \"{KeyTable}\" (Salt, Signature) VALUES ($salt, $signature)");
                insert.Parameters.AddWithValue("$salt", salt);
                insert.Parameters.AddWithValue("$signature", Encrypt(SignatureFieldString));
                insert.ExecuteNonQuery();
                return;
            }

            var select = Command($"SELECT Salt, Signature FROM \"{KeyTable}\" LIMIT 1");
            using var reader = select.ExecuteReader();
            if (!reader.Read()) throw new CryptographicException();
            key = Rfc2898DeriveBytes.Pbkdf2(ReadableArchiveFilePassword, (byte[])reader[0], Iterations, HashAlgorithmName.SHA256, KeySize);
            if (Decrypt((byte[])reader[1]) != SignatureFieldString) throw new CryptographicException();
        }
        catch (Exception exception) when (exception is SqliteException or CryptographicException or InvalidCastException)
        {
            CryptographicOperations.ZeroMemory(key);
            IsReadable = false;
            CloseConnection();
        }
    }

    /// <summary>
    /// A readable file gets its category and entry tables.
    /// </summary>
    private void CompleteInitialization()
    {
        if (!IsReadable) return;
        CreateTable(nameof(PasswordManagerCategoryEntity));
        CreateTable(nameof(PasswordManagerEntity));
    }

    public List<PasswordManagerCategoryEntity> GetCategories() => ReadRows<PasswordManagerCategoryEntity>(nameof(PasswordManagerCategoryEntity));

    /// <summary>
    /// Stores a new category; its id is its row's.
    /// </summary>
    public PasswordManagerCategoryEntity AddCategory(string name)
    {
        var category = PasswordManagerCategoryEntity.Create(0, name);
        InsertRows([category], nameof(PasswordManagerCategoryEntity));
        category.RowId = category.Id = (int)(long)Command("SELECT last_insert_rowid()").ExecuteScalar()!;
        UpdateRow(category.RowId, category, nameof(PasswordManagerCategoryEntity));
        return category;
    }

    public void RenameCategory(PasswordManagerCategoryEntity category, string name) =>
        UpdateRow(category.RowId, category with { Name = name }, nameof(PasswordManagerCategoryEntity));

    /// <summary>
    /// Deletes the category and every entry in it.
    /// </summary>
    public void DeleteCategory(PasswordManagerCategoryEntity category)
    {
        DeleteRows(GetEntries().Where(entry => entry.CategoryId == category.Id), nameof(PasswordManagerEntity));
        DeleteRows([category], nameof(PasswordManagerCategoryEntity));
    }

    public List<PasswordManagerEntity> GetEntries() => ReadRows<PasswordManagerEntity>(nameof(PasswordManagerEntity));

    /// <summary>
    /// Stores a new entry and gives it its row.
    /// </summary>
    public void AddEntry(PasswordManagerEntity entry)
    {
        InsertRows([entry], nameof(PasswordManagerEntity));
        entry.RowId = (int)(long)Command("SELECT last_insert_rowid()").ExecuteScalar()!;
    }

    public void UpdateEntry(PasswordManagerEntity entry) => UpdateRow(entry.RowId, entry, nameof(PasswordManagerEntity));

    public void DeleteEntry(PasswordManagerEntity entry) => DeleteRows([entry], nameof(PasswordManagerEntity));

    /// <summary>
    /// The text encrypted: nonce, tag and ciphertext; an empty text gives no bytes.
    /// </summary>
    public byte[] Encrypt(string text)
    {
        if (string.IsNullOrEmpty(text)) return [];
        byte[] plain = Encoding.UTF8.GetBytes(text);
        byte[] result = new byte[NonceSize + TagSize + plain.Length];
        var nonce = result.AsSpan(0, NonceSize);
        RandomNumberGenerator.Fill(nonce);
        using var aes = new AesGcm(key, TagSize);
        aes.Encrypt(nonce, plain, result.AsSpan(NonceSize + TagSize), result.AsSpan(NonceSize, TagSize));
        CryptographicOperations.ZeroMemory(plain);
        return result;
    }

    /// <summary>
    /// The text back from its bytes; no bytes give an empty text, altered bytes throw.
    /// </summary>
    public string Decrypt(byte[] data)
    {
        if (data is null || data.Length == 0) return string.Empty;
        if (data.Length < NonceSize + TagSize) throw new CryptographicException();
        byte[] plain = new byte[data.Length - NonceSize - TagSize];
        using var aes = new AesGcm(key, TagSize);
        aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), plain);
        return Encoding.UTF8.GetString(plain);
    }

    /// <summary>
    /// Zeroes the key, then closes the file.
    /// </summary>
    public override void Dispose()
    {
        CryptographicOperations.ZeroMemory(key);
        base.Dispose();
    }
}
