/// <summary>
/// The interface languages, one for each name in Language.Translation.
/// </summary>
public enum LanguageType
{
    Bengali,
    Chinese,
    Dutch,
    English,
    French,
    German,
    Hungarian,
    Hindi,
    Italian,
    Japanese,
    Korean,
    Polish,
    Portuguese,
    Russian,
    Spanish,
    Turkish
}
