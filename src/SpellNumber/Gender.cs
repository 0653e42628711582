namespace SpellNumber;

/// <summary>Grammatical gender the spelled number agrees with.</summary>
public enum Gender
{
    /// <summary>
    /// Being the zero value, Masculine is what default(Gender) gives.
    /// </summary>
    Masculine,
    Feminine,
    Neuter,
}
