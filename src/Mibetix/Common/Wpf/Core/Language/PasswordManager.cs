/*
 * Supplies the password screens' labels, prompts and descriptions as static string properties that
 * start as English text. Because they are static and have public setters, each value is shared
 * across the process and can be overwritten at any time. No property here checks or reacts to a
 * new value.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class PasswordManager
{
    public static string CategoryName          { get; set; } = "Category Name";
    public static string ConfirmPassword       { get; set; } = "Confirm Password";
    public static string Create                { get; set; } = "Create";
    public static string CreateDescription     { get; set; } = "Creates a new password category. Make sure you are on the right profile and have permission to do so. Usernames are not unique Mibetix UninstallManager profile wise, so you can use the same username on multiple profiles";
    public static string Credentials           { get; set; } = "Credentials";
    public static string DeleteCategoryInformation { get; set; } = "Deletes the selected category. Please keep in mind that this operation is irreversible and removes all passwords stored in this category";
    public static string Description           { get; set; } = "Description";
    public static string Generate              { get; set; } = "Generate";
    /// <summary>
    /// This ends with a question mark, unlike the plain Generate caption above, so it reads as a
    /// prompt rather than a button label.
    /// </summary>
    public static string GeneratePassword      { get; set; } = "Generate Password?";
    public static string ManageCategories      { get; set; } = "Manage Categories";
    public static string Name                  { get; set; } = "Name";
    public static string Notes                 { get; set; } = "Notes";
    public static string OpenDescription       { get; set; } = "Opens the selected item with your default browser";
    public static string Password              { get; set; } = "Password";
    /// <summary>
    /// Only the message text lives here. The comparison it reports is not made in this class.
    /// </summary>
    public static string PasswordMismatch      { get; set; } = "Password and Confirm fields do not match";
    public static string SelectDescription     { get; set; } = "Only selected items will be shown on the list";
    /// <summary>
    /// The three strength labels are independent strings. Nothing here maps a score or a length
    /// onto them.
    /// </summary>
    public static string StrengthWeak          { get; set; } = "Weak";
    public static string StrengthMedium        { get; set; } = "Medium";
    public static string StrengthStrong        { get; set; } = "Strong";
    public static string MasterPasswordLogin   { get; set; } = "Log In";
    public static string MasterPasswordSetup   { get; set; } = "Set Up";
    public static string Username              { get; set; } = "Username";
    /// <summary>
    /// These four option texts start in lower case, unlike the other entries in this class.
    /// </summary>
    public static string Lowercase             { get; set; } = "include lowercase characters";
    public static string Uppercase             { get; set; } = "include uppercase characters";
    public static string Numbers               { get; set; } = "include numbers";
    public static string Symbols               { get; set; } = "include symbols";
    public static string Length                { get; set; } = "Length";
}
