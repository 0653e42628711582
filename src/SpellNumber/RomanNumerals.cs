using System;
using System.Text;

namespace SpellNumber;

/// <summary>Roman numerals from 1 to 3999.</summary>
public static class RomanNumerals
{
    private static readonly (int Value, string Numeral)[] Numerals =
    {
        (1000, "M"), (900, "CM"), (500, "D"), (400, "CD"), (100, "C"), (90, "XC"),
        (50, "L"), (40, "XL"), (10, "X"), (9, "IX"), (5, "V"), (4, "IV"), (1, "I"),
    };

    /// <summary>The canonical numeral of n, such as "MMXXVI".</summary>
    public static string ToRoman(int n)
    {
        if (n < 1 || n > 3999)
            throw new ArgumentOutOfRangeException(nameof(n), n, "Roman numerals run from 1 to 3999.");
        var roman = new StringBuilder();
        foreach (var (value, numeral) in Numerals)
            for (; n >= value; n -= value) roman.Append(numeral);
        return roman.ToString();
    }

    /// <summary>Reads a numeral in its canonical form, in either case; "IIII" and "IC" are refused.</summary>
    internal static bool TryParse(string text, out int value)
    {
        value = 0;
        var upper = text.ToUpperInvariant();
        // The longest canonical numeral, MMMDCCCLXXXVIII, has 15 letters.
        if (upper.Length == 0 || upper.Length > 15) return false;
        for (var i = 0; i < upper.Length; i++)
        {
            var digit = Letter(upper[i]);
            if (digit == 0) return false;
            value += i + 1 < upper.Length && digit < Letter(upper[i + 1]) ? -digit : digit;
        }
        // Only the canonical spelling of the value reads back the same.
        return value >= 1 && value <= 3999 && ToRoman(value) == upper;
    }

    private static int Letter(char c) =>
        c switch { 'I' => 1, 'V' => 5, 'X' => 10, 'L' => 50, 'C' => 100, 'D' => 500, 'M' => 1000, _ => 0 };
}
