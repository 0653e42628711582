namespace SpellNumber;

/// <summary>A language numbers can be spelled in.</summary>
public sealed class SpellLanguage
{
    public SpellLanguage(string code, string englishName, string nativeName)
    {
        Code = code;
        EnglishName = englishName;
        NativeName = nativeName;
    }

    /// <summary>Language code, such as "en" or "pt-PT".</summary>
    public string Code { get; }

    public string EnglishName { get; }

    public string NativeName { get; }
}
