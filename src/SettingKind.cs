/// <summary>
/// The kind of a SettingsRecord; the records name no kind yet.
/// </summary>
public enum SettingKind
{
}
