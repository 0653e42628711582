using System;
using System.Text;

namespace SpellNumber;

/// <summary>Writes whole numbers in base 2 to 36.</summary>
public static class NumberBases
{
    /// <summary>The digits of every base up to 36, in order of value.</summary>
    internal const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    public static string ToBinary(long n) => ToBase(n, 2);

    public static string ToOctal(long n) => ToBase(n, 8);

    public static string ToHex(long n) => ToBase(n, 16);

    /// <summary>n in the radix (2..36), digits 0-9 then A-Z, "-" before a negative number.</summary>
    public static string ToBase(long n, int radix)
    {
        if (radix < 2 || radix > 36)
            throw new ArgumentOutOfRangeException(nameof(radix), radix, "The radix must be from 2 to 36.");
        if (n == 0) return "0";
        var digits = new StringBuilder();
        // Built on the magnitude as ulong, so long.MinValue has one too.
        for (var m = n < 0 ? (ulong)(-(n + 1)) + 1 : (ulong)n; m > 0; m /= (ulong)radix)
            digits.Insert(0, Digits[(int)(m % (ulong)radix)]);
        return n < 0 ? "-" + digits : digits.ToString();
    }

    /// <summary>A space every size digits, counted from the right; a leading sign stays in front.</summary>
    public static string Group(string digits, int size)
    {
        var sign = digits.StartsWith("-") ? 1 : 0;
        var grouped = new StringBuilder(digits.Substring(0, sign));
        for (var i = sign; i < digits.Length; i++)
        {
            if (i > sign && (digits.Length - i) % size == 0) grouped.Append(' ');
            grouped.Append(digits[i]);
        }
        return grouped.ToString();
    }
}
