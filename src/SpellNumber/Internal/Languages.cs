/*
 * Maps a language code to one shared spelling object and its descriptive record. The table is
 * built on first use by a Lazy whose default mode runs the factory only once, even under
 * concurrent first access. Resolve and Speller go through Find, which throws for null or unmatched
 * codes, while IsSupported returns false instead. Matching normalises the code, tries an exact
 * case-insensitive match, then falls back to the part before the first dash.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpellNumber.Internal;

/// <summary>Language registry with culture-style resolution (exact match, then primary subtag).</summary>
internal static class Languages
{
    /// <summary>
    /// Each speller instance is shared by every lookup for its code. "pt" is Brazil and "pt-PT" is
    /// Portugal.
    /// </summary>
    private static readonly Lazy<(SpellLanguage Language, LanguageSpeller Speller)[]> All =
        new(() => new (SpellLanguage, LanguageSpeller)[]
        {
            (new SpellLanguage("en",    "English",                "English"),            new English()),
            (new SpellLanguage("es",    "Spanish",                "Español"),            new Spanish()),
            (new SpellLanguage("fr",    "French",                 "Français"),           new French()),
            (new SpellLanguage("pt",    "Portuguese (Brazil)",    "Português (Brasil)"), new Portuguese(brazil: true)),
            (new SpellLanguage("pt-PT", "Portuguese (Portugal)",  "Português (Portugal)"), new Portuguese(brazil: false)),
            (new SpellLanguage("ru",    "Russian",                "Русский"),            EastSlavic.Russian()),
            (new SpellLanguage("de",    "German",                 "Deutsch"),            new German()),
            (new SpellLanguage("it",    "Italian",                "Italiano"),           new Italian()),
            (new SpellLanguage("pl",    "Polish",                 "Polski"),             new Polish()),
            (new SpellLanguage("uk",    "Ukrainian",              "Українська"),         EastSlavic.Ukrainian()),
            (new SpellLanguage("nl",    "Dutch",                  "Nederlands"),         new Dutch()),
        });

    /// <summary>
    /// Builds a new array on each read.
    /// </summary>
    public static IReadOnlyList<SpellLanguage> List =>
        All.Value.Select(l => l.Language).ToArray();

    public static SpellLanguage Resolve(string language) => Find(language).Language;

    public static LanguageSpeller Speller(string language) => Find(language).Speller;

    public static bool IsSupported(string language) =>
        language is not null && TryFind(language, out _);

    private static (SpellLanguage Language, LanguageSpeller Speller) Find(string language)
    {
        if (language is null)
            throw new ArgumentNullException(nameof(language));

        if (TryFind(language, out var found))
            return found;

        // The message lists every registered code.
        throw new NotSupportedException(
            $"Language '{language}' is not supported. Supported: {string.Join(", ", All.Value.Select(l => l.Language.Code))}.");
    }

    private static bool TryFind(string language, out (SpellLanguage Language, LanguageSpeller Speller) found)
    {
        // Underscores become dashes, so "pt_BR" and "pt-BR" match alike.
        var code = language.Trim().Replace('_', '-');

        foreach (var candidate in All.Value)
        {
            if (string.Equals(candidate.Language.Code, code, StringComparison.OrdinalIgnoreCase))
            {
                found = candidate;
                return true;
            }
        }

        var dash = code.IndexOf('-');
        // dash > 0 skips codes that start with a dash. A code with no dash that failed the exact
        // match is unsupported.
        if (dash > 0)
        {
            // For example, "pt-AO" maps to "pt-PT", "pt-BR" to "pt" (Brazil), and "en-GB" to "en".
            var primary = code[..dash];
            // Regional "pt" variants other than Brazil fall back to Portugal.
            if (string.Equals(primary, "pt", StringComparison.OrdinalIgnoreCase) && !code.EndsWith("-BR", StringComparison.OrdinalIgnoreCase))
                primary = "pt-PT";

            foreach (var candidate in All.Value)
            {
                if (string.Equals(candidate.Language.Code, primary, StringComparison.OrdinalIgnoreCase))
                {
                    found = candidate;
                    return true;
                }
            }
        }

        found = default!;
        return false;
    }
}
