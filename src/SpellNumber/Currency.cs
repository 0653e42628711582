using System.Collections.Generic;
using SpellNumber.Internal;

namespace SpellNumber;

/// <summary>A currency whose amounts can be spelled.</summary>
public sealed class Currency
{
    internal Currency(string code, string name, IReadOnlyDictionary<string, (UnitNoun Major, UnitNoun Minor)> units)
    {
        Code = code;
        Name = name;
        Units = units;
    }

    /// <summary>ISO 4217 code, such as "USD".</summary>
    public string Code { get; }

    /// <summary>English name, such as "US dollar".</summary>
    public string Name { get; }

    /// <summary>The major and minor unit nouns, by spelling language code.</summary>
    internal IReadOnlyDictionary<string, (UnitNoun Major, UnitNoun Minor)> Units { get; }
}
