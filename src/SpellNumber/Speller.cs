using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpellNumber.Internal;

namespace SpellNumber;

/// <summary>Spells numbers and money amounts as words.</summary>
public static class Speller
{
    /// <summary>The languages numbers can be spelled in.</summary>
    public static IReadOnlyList<SpellLanguage> Languages => Internal.Languages.List;

    /// <summary>The currencies amounts can be spelled in.</summary>
    public static IReadOnlyList<Currency> Currencies => Internal.Currencies.List;

    /// <summary>The currency with this ISO code, in either case; null when unknown.</summary>
    public static Currency? FindCurrency(string code) =>
        Internal.Currencies.List.FirstOrDefault(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));

    /// <summary>Whether the language code, or its primary subtag, is supported; false for null.</summary>
    public static bool IsSupported(string language) => Internal.Languages.IsSupported(language);

    /// <summary>The number in words, such as "minus forty-two".</summary>
    public static string ToWords(long number, string language, Gender gender = Gender.Masculine) =>
        Internal.Languages.Speller(language).Words(number, gender);

    /// <summary>
    /// The amount, rounded to cents, in words: "one thousand two hundred fifty dollars and fifty
    /// cents", or with <see cref="CurrencyStyle.Fraction"/> "… dollars and 50/100".
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">The whole part is beyond <see cref="long"/>.</exception>
    public static string ToCurrencyWords(decimal amount, string currency, string language, CurrencyStyle style)
    {
        var speller = Internal.Languages.Speller(language);
        var found = FindCurrency(currency)
            ?? throw new NotSupportedException($"Currency '{currency}' is not supported.");
        var (major, minor) = found.Units[Internal.Languages.Resolve(language).Code];

        var rounded = Math.Round(Math.Abs(amount), 2, MidpointRounding.AwayFromZero);
        var whole = decimal.Truncate(rounded);
        if (whole > long.MaxValue)
            throw new ArgumentOutOfRangeException(nameof(amount), amount, "The whole part is beyond the range of long.");
        var cents = (int)((rounded - whole) * 100);

        var minorPart = style == CurrencyStyle.Fraction
            ? cents.ToString("00", CultureInfo.InvariantCulture) + "/100"
            : cents > 0 ? speller.Count((ulong)cents, minor) : "";
        return LanguageSpeller.Join(new[]
        {
            amount < 0 && rounded > 0 ? speller.Minus : "",
            speller.Count((ulong)whole, major),
            minorPart.Length > 0 ? speller.Connector : "",
            minorPart,
        });
    }
}
