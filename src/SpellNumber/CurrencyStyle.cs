namespace SpellNumber;

/// <summary>How the fractional part of a currency amount is read.</summary>
public enum CurrencyStyle
{
    /// <summary>The fractional part in words.</summary>
    Words,

    /// <summary>The fractional part as a common fraction.</summary>
    Fraction,
}
