/*
 * Checks that loading the language named in the general settings copies that language file's texts
 * into the static text classes, leaves any text the file omits as it was, and that an empty name,
 * a missing file or a mistyped file changes nothing.
 */
using Mibetix.Common.Wpf.Core.Configuration;
using Mibetix.Common.Wpf.Core.Language;
using Xunit;
using static TestFolder;
using Texts = Mibetix.Common.Wpf.Core.Language.Manager;

public class TextsTests
{
    [Fact]
    public void Load_fills_the_texts_from_the_language_that_the_settings_name()
    {
        Settle();
        Replace(LanguageFile("xx-TEXTS"), """{ "License": { "Checking": "Comprobando" }, "translator": { "email": "t@example.org" } }""");
        General.Language = "xx-TEXTS";
        // The file gives no translator name, so the value read before Load must survive it.
        string name = Translator.Name;

        Texts.Load();

        Assert.Equal("Comprobando", License.Checking);
        Assert.Equal("t@example.org", Translator.Email);
        Assert.Equal(name, Translator.Name);
    }

    [Theory]
    [InlineData("")]
    [InlineData("zz-NONE")]
    [InlineData("xx-BROKEN")]
    public void Load_keeps_the_texts_for_a_language_it_cannot_read(string language)
    {
        Settle();
        // Checking holds a number rather than a string, so this file cannot be read as texts.
        Replace(LanguageFile("xx-BROKEN"), """{ "License": { "Checking": 3 } }""");
        General.Language = language;
        string checking = License.Checking;
        string email = Translator.Email;

        Texts.Load();

        Assert.Equal(checking, License.Checking);
        Assert.Equal(email, Translator.Email);
    }
}
