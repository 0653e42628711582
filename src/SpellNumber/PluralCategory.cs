namespace SpellNumber;

/// <summary>Plural category that selects the agreeing noun form.</summary>
internal enum PluralCategory
{
    /// <summary>
    /// Scale arrays are indexed by this value, so the One/Few/Many order must not change.
    /// </summary>
    One,   // 1 dólar, 1 кошка, 1 Tag
    Few,   // 2–4 слова, 2–4 kobiety
    Many,  // 5 dni, 5 días, 5 jours
}
