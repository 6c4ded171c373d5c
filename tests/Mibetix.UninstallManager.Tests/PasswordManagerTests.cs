using System.Security;
using System.Security.Cryptography;
using System.Text;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core.Configuration;
using Microsoft.Data.Sqlite;
using Xunit;

/// <summary>
/// The password manager's encrypted database, its generator and its last database, each test in a
/// data folder of its own.
/// </summary>
public class PasswordManagerTests
{
    private static SecureString Secure(string text)
    {
        var secure = new SecureString();
        foreach (char character in text) secure.AppendChar(character);
        return secure;
    }

    private static string NewPath() => Path.Combine(Directory.CreateDirectory(Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"))).FullName, "vault" + Local.PasswordDatabaseExtension);

    private static PasswordManagerEntity Entry(SecuredFileSource store, int categoryId, string name, string username, string password) =>
        PasswordManagerEntity.Create(categoryId, name, store.Encrypt(username), store.Encrypt(password), store.Encrypt("https://mail.example"), []);

    [Fact]
    public void A_database_reopened_with_its_password_gives_back_its_categories_and_entries_and_keeps_no_content_in_clear()
    {
        using var folder = TestFolder.OwnDataFolder();
        string path = NewPath();
        using (var store = new SecuredFileSource(path, Secure("master 1")))
        {
            var mail = store.AddCategory("Mail");
            store.RenameCategory(store.AddCategory("Banks"), "Bank");
            store.AddEntry(Entry(store, mail.Id, "Work mail", "alice.secret.user", "pa55-secret-word"));
        }

        using var reopened = new SecuredFileSource(path, Secure("master 1"));

        Assert.True(reopened.IsReadable);
        Assert.Equal(["Mail", "Bank"], reopened.GetCategories().Select(category => category.Name));
        var entry = Assert.Single(reopened.GetEntries());
        Assert.Equal((reopened.GetCategories()[0].Id, "Work mail"), (entry.CategoryId, entry.Name));
        Assert.Equal(["alice.secret.user", "pa55-secret-word", "https://mail.example", ""],
            new[] { entry.Content1, entry.Content2, entry.Content3, entry.Content4 }.Select(reopened.Decrypt));
        string file = Encoding.Latin1.GetString(File.ReadAllBytes(path));
        Assert.Contains("Work mail", file);
        foreach (string content in new[] { "alice.secret.user", "pa55-secret-word" })
        {
            Assert.DoesNotContain(content, file);
            Assert.DoesNotContain(Convert.ToBase64String(Encoding.UTF8.GetBytes(content)), file);
        }

        Assert.DoesNotContain("master 1", file);
    }

    [Fact]
    public void A_deleted_category_takes_its_entries_with_it()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new SecuredFileSource(NewPath(), Secure("master"));
        var deleted = store.AddCategory("Old");
        var kept = store.AddCategory("Kept");
        store.AddEntry(Entry(store, deleted.Id, "old 1", "u", "p"));
        store.AddEntry(Entry(store, deleted.Id, "old 2", "u", "p"));
        store.AddEntry(Entry(store, kept.Id, "kept", "u", "p"));

        store.DeleteCategory(deleted);

        Assert.Equal([kept.Id], store.GetCategories().Select(category => category.Id));
        Assert.Equal(["kept"], store.GetEntries().Select(entry => entry.Name));
    }

    [Fact]
    public void An_entry_is_updated_in_its_row_and_deleted()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new SecuredFileSource(NewPath(), Secure("master"));
        var category = store.AddCategory("Web");
        var changed = Entry(store, category.Id, "site", "user", "old password");
        var deleted = Entry(store, category.Id, "gone", "user", "password");
        store.AddEntry(changed);
        store.AddEntry(deleted);

        store.UpdateEntry(changed with { Name = "site 2", Content2 = store.Encrypt("new password") });
        store.DeleteEntry(deleted);

        var entry = Assert.Single(store.GetEntries());
        Assert.Equal((changed.RowId, "site 2", "new password"), (entry.RowId, entry.Name, store.Decrypt(entry.Content2)));
    }

    [Fact]
    public void The_builder_makes_a_password_of_the_length_from_the_chosen_sets_only()
    {
        string digitsAndSymbols = PasswordBuilder.Build(40, false, false, true, "+-_=");
        string letters = PasswordBuilder.Build(12, true, true, false, null);

        Assert.Equal(40, digitsAndSymbols.Length);
        Assert.All(digitsAndSymbols, character => Assert.Contains(character, "0123456789+-_="));
        Assert.Equal(12, letters.Length);
        Assert.All(letters, character => Assert.True(char.IsAsciiLetter(character)));
    }

    [Fact]
    public void The_last_database_is_saved_and_loaded_with_the_settings_and_exists()
    {
        TestFolder.Settle();
        string path = NewPath();
        using (var store = new SecuredFileSource(path, Secure("master"))) { }
        PasswordManager.LastDatabasePath = path;
        Manager.Save(true);
        PasswordManager.LastDatabasePath = string.Empty;

        Manager.Load();

        Assert.Equal(path, PasswordManager.LastDatabasePath);
        Assert.True(TextSeparators.PathExists(PasswordManager.LastDatabasePath));
        Assert.False(TextSeparators.PathExists(path + ".missing"));
        Assert.False(TextSeparators.PathExists(" "));
    }

    [Fact]
    public void A_wrong_password_a_text_file_and_another_SQLite_file_are_not_readable()
    {
        using var folder = TestFolder.OwnDataFolder();
        string database = NewPath();
        new SecuredFileSource(database, Secure("right")).Dispose();
        string text = NewPath();
        File.WriteAllText(text, "just some text, not a database at all");
        string other = NewPath();
        using (var connection = new SqliteConnection($"Data Source={other};Pooling=False"))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "CREATE TABLE Notes (Text TEXT)";
            command.ExecuteNonQuery();
        }

        using var wrong = new SecuredFileSource(database, Secure("wrong"));
        using var textFile = new SecuredFileSource(text, Secure("right"));
        using var otherFile = new SecuredFileSource(other, Secure("right"));

        Assert.False(wrong.IsReadable);
        Assert.False(textFile.IsReadable);
        Assert.False(otherFile.IsReadable);
        Assert.Equal("just some text, not a database at all", File.ReadAllText(text));
    }

    [Fact]
    public void Altered_bytes_throw_and_empty_bytes_are_an_empty_text()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new SecuredFileSource(NewPath(), Secure("master"));
        byte[] encrypted = store.Encrypt("secret");
        encrypted[^1] ^= 1;

        Assert.ThrowsAny<CryptographicException>(() => store.Decrypt(encrypted));
        Assert.Equal(string.Empty, store.Decrypt([]));
        Assert.Empty(store.Encrypt(string.Empty));
    }

    [Fact]
    public void No_set_or_no_length_gives_an_empty_password()
    {
        Assert.Equal(string.Empty, PasswordBuilder.Build(20, false, false, false, null));
        Assert.Equal(string.Empty, PasswordBuilder.Build(0, true, true, true, "+-_="));
    }
}
