using System.Globalization;

namespace SpellNumber.Desktop;

/// <summary>
/// The window's strings in the UI languages, and the UI language choice, kept in
/// %LocalAppData%\SpellNumber\language.txt beside settings.txt.
/// </summary>
internal static class L
{
    /// <summary>
    /// Resolved once when L is first used, so anything that moves LocalApplicationData has to do so
    /// before that.
    /// </summary>
    private static readonly string FilePath =
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "SpellNumber",
            "language.txt");

    /// <summary>The UI languages, in the order the header's picker lists them.</summary>
    public static readonly (string Code, string Native)[] Languages = { ("en", "English"), ("es", "Español") };

    /// <summary>
    /// Each code in Languages needs an entry here holding every key, because T looks up both by
    /// indexer and a missing one throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> Strings = new()
    {
        ["en"] = new()
        {
            ["WindowTitle"] = "SpellNumber",
            ["Tagline"] = "Numbers in words in eleven languages, money amounts, Roman numerals and any base.",
            ["Language"] = "Language",
            ["Ready"] = "Ready",
            ["BaseTip"] = "Base, from 2 to 36",
            ["CardBase"] = "Base",
            ["CardRoman"] = "Roman numeral",
            ["CardBinary"] = "Binary",
            ["CardOctal"] = "Octal",
            ["CardHex"] = "Hexadecimal",
            ["InputTitle"] = "Number",
            ["InputHint"] = "Type a number such as {0}, a Roman numeral such as MMXXVI, or binary, octal or hex digits after 0b, 0o or 0x.",
            ["SpellIn"] = "Spell in",
            ["SpellInTip"] = "The language the number and the amount are spelled in",
            ["Currency"] = "Currency",
            ["Style"] = "Style",
            ["StyleWords"] = "Cents in words",
            ["StyleCheque"] = "Cheque (50/100)",
            ["CardWords"] = "In words — {0}",
            ["CardAmount"] = "Amount — {0}",
            ["Empty"] = "Type a number above.",
            ["NotANumber"] = "Not a number. Try {0}, MMXXVI or 0xFF.",
            ["ReadRoman"] = "Read as the Roman numeral {0}",
            ["ReadBinary"] = "Read as binary: {0}",
            ["ReadOctal"] = "Read as octal: {0}",
            ["ReadHex"] = "Read as hexadecimal: {0}",
            ["ReadDecimal"] = "Read as {0}",
            ["TooLarge"] = "Too large: the limit is {0}.",
            ["WholeOnly"] = "Whole numbers only.",
            ["WholeOnlyWords"] = "Whole numbers only; the amount below spells the cents.",
            ["RomanRange"] = "Roman numerals run from {0} to {1}.",
            ["Copied"] = "Copied: {0}",
            ["Copy"] = "Copy",
        },
        ["es"] = new()
        {
            ["WindowTitle"] = "SpellNumber",
            ["Tagline"] = "Números en letras en once idiomas, importes, números romanos y cualquier base.",
            ["Language"] = "Idioma",
            ["Ready"] = "Listo",
            ["BaseTip"] = "Base, de 2 a 36",
            ["CardBase"] = "Base",
            ["CardRoman"] = "Número romano",
            ["CardBinary"] = "Binario",
            ["CardOctal"] = "Octal",
            ["CardHex"] = "Hexadecimal",
            ["InputTitle"] = "Número",
            ["InputHint"] = "Escriba un número como {0}, un número romano como MMXXVI, o cifras binarias, octales o hexadecimales tras 0b, 0o o 0x.",
            ["SpellIn"] = "Deletrear en",
            ["SpellInTip"] = "El idioma en que se escriben el número y el importe",
            ["Currency"] = "Moneda",
            ["Style"] = "Estilo",
            ["StyleWords"] = "Céntimos en letras",
            ["StyleCheque"] = "Cheque (50/100)",
            ["CardWords"] = "En letras — {0}",
            ["CardAmount"] = "Importe — {0}",
            ["Empty"] = "Escriba un número arriba.",
            ["NotANumber"] = "No es un número. Pruebe {0}, MMXXVI o 0xFF.",
            ["ReadRoman"] = "Leído como el número romano {0}",
            ["ReadBinary"] = "Leído como binario: {0}",
            ["ReadOctal"] = "Leído como octal: {0}",
            ["ReadHex"] = "Leído como hexadecimal: {0}",
            ["ReadDecimal"] = "Leído como {0}",
            ["TooLarge"] = "Demasiado grande: el límite es {0}.",
            ["WholeOnly"] = "Solo números enteros.",
            ["WholeOnlyWords"] = "Solo números enteros; el importe de abajo deletrea los céntimos.",
            ["RomanRange"] = "Los números romanos van de {0} a {1}.",
            ["Copied"] = "Copiado: {0}",
            ["Copy"] = "Copiar",
        },
    };

    /// <summary>
    /// Filled on the first read of Current and replaced only by Save, so later edits to
    /// language.txt are not seen during a run.
    /// </summary>
    private static string? _current;

    /// <summary>The saved UI language, else the UI culture's language when listed, else "en".</summary>
    public static string Current => _current ??= Listed(Read()) ?? Listed(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ?? "en";

    /// <summary>The current UI language's string for key, formatted with args.</summary>
    public static string T(string key, params object[] args) =>
        string.Format(CultureInfo.CurrentCulture, Strings[Current][key], args);

    /// <summary>Makes code the UI language, for this run and the next.</summary>
    public static void Save(string code)
    {
        // Set before the write so the choice holds for this run even when saving fails.
        _current = code;
        try
        {
            // The folder may not exist on a first run; CreateDirectory does nothing when it
            // already does.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllText(FilePath, code);
        }
        catch
        {
            // Ignore write failures (read-only file system, permissions, etc.).
        }
    }

    /// <summary>
    /// Array.Find returns a default tuple when nothing matches, and its Code is null, so an
    /// unlisted or null code falls through to the next choice. The match is exact and
    /// case-sensitive.
    /// </summary>
    private static string? Listed(string? code) => Array.Find(Languages, l => l.Code == code).Code;

    private static string? Read()
    {
        try
        {
            // Trim drops a trailing newline or spaces from a hand-edited file so it still matches
            // a listed code.
            return File.Exists(FilePath) ? File.ReadAllText(FilePath).Trim() : null;
        }
        catch
        {
            // An unreadable file falls back like a missing one.
            return null;
        }
    }
}
