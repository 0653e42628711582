namespace SpellNumber;

/// <summary>The source notation of a number to spell.</summary>
public enum NumberInputKind
{
    /// <summary>Ordinary decimal digits.</summary>
    Decimal,

    /// <summary>Roman numerals.</summary>
    Roman,

    /// <summary>Binary (base 2).</summary>
    Binary,

    /// <summary>Octal (base 8).</summary>
    Octal,

    /// <summary>Hexadecimal (base 16).</summary>
    Hexadecimal,
}
