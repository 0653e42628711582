using System;
using System.Globalization;

namespace SpellNumber;

/// <summary>A number read from text: decimal in a culture, a Roman numeral, or 0b / 0o / 0x digits.</summary>
public sealed class NumberInput
{
    private NumberInput(decimal value, NumberInputKind kind)
    {
        Value = value;
        Kind = kind;
    }

    public decimal Value { get; }

    /// <summary>The notation the number was written in.</summary>
    public NumberInputKind Kind { get; }

    public bool IsWhole => Value == decimal.Truncate(Value);

    /// <summary>Whole and within the range of <see cref="long"/>.</summary>
    public bool FitsInt64 => IsWhole && Value >= long.MinValue && Value <= long.MaxValue;

    /// <summary>
    /// Reads a decimal number in the culture (group separators, sign, decimal separator), a Roman
    /// numeral in canonical form, or binary, octal or hexadecimal digits after 0b, 0o or 0x.
    /// Anything else, or a value out of range, gives false.
    /// </summary>
    public static bool TryParse(string text, CultureInfo culture, out NumberInput? result)
    {
        result = null;
        var s = (text ?? "").Trim();
        if (decimal.TryParse(s, NumberStyles.Number, culture, out var value))
            result = new NumberInput(value, NumberInputKind.Decimal);
        else if (RomanNumerals.TryParse(s, out var roman))
            result = new NumberInput(roman, NumberInputKind.Roman);
        else if (s.Length > 2 && s[0] == '0')
        {
            var (radix, kind) = char.ToLowerInvariant(s[1]) switch
            {
                'b' => (2, NumberInputKind.Binary),
                'o' => (8, NumberInputKind.Octal),
                'x' => (16, NumberInputKind.Hexadecimal),
                _ => (0, NumberInputKind.Decimal),
            };
            if (radix > 0 && TryParseDigits(s.Substring(2), radix, out value))
                result = new NumberInput(value, kind);
        }
        return result != null;
    }

    private static bool TryParseDigits(string digits, int radix, out decimal value)
    {
        value = 0;
        try
        {
            foreach (var c in digits)
            {
                var digit = NumberBases.Digits.IndexOf(char.ToUpperInvariant(c));
                if (digit < 0 || digit >= radix) return false;
                value = value * radix + digit;
            }
            return true;
        }
        catch (OverflowException)
        {
            return false;
        }
    }
}
