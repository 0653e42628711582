/*
 * Checks NumberInput.TryParse on culture-formatted decimals and on Roman, binary, octal and
 * hexadecimal text, then the reverse converters RomanNumerals and NumberBases. Each parsed result
 * carries a decimal Value, the detected Kind, and IsWhole and FitsInt64 flags.
 */
using System.Globalization;

namespace SpellNumber.Tests;

public class NumberTests
{
    /// <summary>
    /// Roman numerals are read in either case, and base prefixes accept either letter case, as in
    /// 0O17. Under fr-FR, a space groups digits and a comma marks the decimal point.
    /// </summary>
    [Theory]
    [InlineData("1,250.50", "en-US", 1250.50, NumberInputKind.Decimal)]
    [InlineData("-1 250,5", "fr-FR", -1250.5, NumberInputKind.Decimal)]
    [InlineData("MMXXVI", "en-US", 2026, NumberInputKind.Roman)]
    [InlineData("mcmxcix", "en-US", 1999, NumberInputKind.Roman)]
    [InlineData("0b1010", "en-US", 10, NumberInputKind.Binary)]
    [InlineData("0O17", "en-US", 15, NumberInputKind.Octal)]
    [InlineData("0xFF", "en-US", 255, NumberInputKind.Hexadecimal)]
    public void TryParse_reads_each_kind(string text, string culture, decimal value, NumberInputKind kind)
    {
        Assert.True(NumberInput.TryParse(text, CultureInfo.GetCultureInfo(culture), out var parsed));
        Assert.Equal(value, parsed!.Value);
        Assert.Equal(kind, parsed.Kind);
    }

    /// <summary>
    /// Rejected inputs include: non-canonical Roman forms such as IIII and IC, a prefix with no
    /// digits, a digit outside its base, and 32 hex digits. That last value, near 3.4E38, is larger
    /// than decimal can hold.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("IIII")]
    [InlineData("IC")]
    [InlineData("0x")]
    [InlineData("0b102")]
    [InlineData("abc")]
    [InlineData("1.2.3")]
    [InlineData("0xFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")]
    public void TryParse_refuses_what_is_not_a_number(string text) =>
        Assert.False(NumberInput.TryParse(text, CultureInfo.InvariantCulture, out _));

    [Fact]
    public void Whole_and_int64_checks()
    {
        NumberInput.TryParse("1.5", CultureInfo.InvariantCulture, out var fraction);
        Assert.False(fraction!.IsWhole);
        Assert.False(fraction.FitsInt64);
        // This is long.MaxValue plus one, so it is whole but does not fit in Int64.
        NumberInput.TryParse("9223372036854775808", CultureInfo.InvariantCulture, out var large);
        Assert.True(large!.IsWhole);
        Assert.False(large.FitsInt64);
    }

    [Fact]
    public void Roman_numerals_within_their_range()
    {
        Assert.Equal("MMXXVI", RomanNumerals.ToRoman(2026));
        Assert.Equal("MMMCMXCIX", RomanNumerals.ToRoman(3999));
        // Only 1 through 3999 can be written; the 3999 case above is the largest value accepted.
        Assert.Throws<ArgumentOutOfRangeException>(() => RomanNumerals.ToRoman(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => RomanNumerals.ToRoman(4000));
    }

    [Fact]
    public void Bases_with_sign_and_grouping()
    {
        Assert.Equal("-1010", NumberBases.ToBinary(-10));
        Assert.Equal("7EA", NumberBases.ToHex(2026));
        Assert.Equal("3752", NumberBases.ToOctal(2026));
        // 1295 is 36 squared minus one, the largest two-digit value in base 36, where Z is the top
        // digit.
        Assert.Equal("ZZ", NumberBases.ToBase(1295, 36));
        // long.MinValue comes out as a sign plus its magnitude, not a two's-complement bit
        // pattern.
        Assert.Equal("-8000000000000000", NumberBases.ToHex(long.MinValue));
        Assert.Throws<ArgumentOutOfRangeException>(() => NumberBases.ToBase(1, 37));
        // Group splits from the right, leaving a short leading group. The sign stays outside the
        // groups, and text no longer than one group comes back unchanged.
        Assert.Equal("111 1110 1010", NumberBases.Group("11111101010", 4));
        Assert.Equal("-1 010", NumberBases.Group("-1010", 3));
        Assert.Equal("7EA", NumberBases.Group("7EA", 4));
    }
}
