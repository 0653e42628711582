using System.Collections.Generic;
using System.Linq;

namespace SpellNumber.Internal;

/// <summary>
/// Base of the per-language spellers: the cardinal words, the plural rule, and the composition
/// of a signed number, or of a count with its noun, out of them.
/// </summary>
internal abstract class LanguageSpeller
{
    /// <summary>The word before a negative number.</summary>
    public abstract string Minus { get; }

    /// <summary>The word between the major and the minor part of an amount; none by default.</summary>
    public virtual string Connector => "";

    /// <summary>The noun form a count takes.</summary>
    public virtual PluralCategory Plural(ulong n) => n == 1 ? PluralCategory.One : PluralCategory.Many;

    /// <summary>The word between a round million (milliard, …) and its noun; none by default.</summary>
    protected virtual string Of(string noun) => "";

    /// <summary>
    /// The words of n. attributive is true when the number stands before a noun, where some
    /// languages shorten or inflect "one".
    /// </summary>
    public abstract string Cardinal(ulong n, Gender gender, bool attributive);

    /// <summary>The words of a signed number, Minus before a negative one.</summary>
    public string Words(long number, Gender gender) =>
        number < 0
            ? Minus + " " + Cardinal((ulong)(-(number + 1)) + 1, gender, false)
            : Cardinal((ulong)number, gender, false);

    /// <summary>A count with its noun: "twenty-one dollars", "un million d'euros".</summary>
    public string Count(ulong n, UnitNoun noun)
    {
        var form = noun[Plural(n)];
        var of = n > 0 && n % 1_000_000 == 0 ? Of(form) : "";
        return Join(new[] { Cardinal(n, noun.Gender, true), of.EndsWith("'") ? of + form : Join(new[] { of, form }) });
    }

    /// <summary>Three-digit groups, least significant first, with no trailing zero groups.</summary>
    protected static int[] Groups(ulong n)
    {
        var groups = new List<int>();
        for (; n > 0; n /= 1000) groups.Add((int)(n % 1000));
        return groups.ToArray();
    }

    /// <summary>Joins the parts with spaces, skipping empty ones.</summary>
    public static string Join(IEnumerable<string> parts) =>
        string.Join(" ", parts.Where(p => p.Length > 0));

    /// <summary>
    /// East Slavic and Polish plural: One for 1, 21, 31…; Few for 2–4, 22–24…; Many otherwise.
    /// With onlyExactOne only 1 itself is One, and 21, 31… are Many.
    /// </summary>
    protected static PluralCategory SlavicPlural(ulong n, bool onlyExactOne)
    {
        ulong units = n % 10, tens = n % 100;
        if (onlyExactOne ? n == 1 : units == 1 && tens != 11) return PluralCategory.One;
        if (units >= 2 && units <= 4 && (tens < 12 || tens > 14)) return PluralCategory.Few;
        return PluralCategory.Many;
    }
}
