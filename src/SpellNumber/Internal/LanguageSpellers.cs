/*
 * Spells an unsigned 64-bit integer as words in one language per sealed LanguageSpeller subclass.
 * Each class overrides Cardinal, which takes a gender and whether the number stands before a noun.
 * Most classes take the base Groups split, read groups[g] as the count of 1000^g, and spell each
 * group below a thousand from static word tables. They then add that group's scale word in the
 * singular or plural its own value selects, and pass the pieces to Join from highest to lowest.
 * Spanish and the Portugal variant of Portuguese split into base-million chunks instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SpellNumber.Internal;

/// <summary>English: short scale up to quintillion, hyphenated tens, no "and" inside a number.</summary>
internal sealed class English : LanguageSpeller
{
    /// <summary>
    /// The index is the value 0–19 itself; Below1000 also reads entries 1–9 for the hundreds digit
    /// and for the unit after a tens word.
    /// </summary>
    private static readonly string[] Units =
        { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine",
          "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
    /// <summary>
    /// Indexed by the tens digit; entries 0 and 1 are empty because remainders under 20 come from
    /// Units.
    /// </summary>
    private static readonly string[] Tens =
        { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
    /// <summary>Indexed by the group number from Groups.</summary>
    private static readonly string[] Scales =
        { "", "thousand", "million", "billion", "trillion", "quadrillion", "quintillion" };

    public override string Minus => "minus";

    public override string Connector => "and";

    /// <summary>
    /// Walks the groups from the highest down and skips zero groups, so the thousands group of
    /// 1,000,005 adds nothing. Gender and attributive do not change English words.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "zero";
        var groups = Groups(n);
        var parts = new List<string>();
        for (var g = groups.Length - 1; g >= 0; g--)
        {
            // Scales[0] is empty for the lowest group, so only groups above it gain a scale word.
            if (groups[g] > 0) parts.Add(Join(new[] { Below1000(groups[g]), Scales[g] }));
        }
        return Join(parts);
    }

    private static string Below1000(int n)
    {
        // h is the hundreds digit and r the last two digits: 342 gives h = 3 and r = 42, read
        // "three hundred forty-two".
        int h = n / 100, r = n % 100;
        var parts = new List<string>();
        if (h > 0) parts.Add(Units[h] + " hundred");
        // 21 reads "twenty-one".
        if (r > 0) parts.Add(r < 20 ? Units[r] : Tens[r / 10] + (r % 10 > 0 ? "-" + Units[r % 10] : ""));
        return Join(parts);
    }
}

/// <summary>Spanish: long scale (millón, billón, trillón), cien/ciento, uno/un/una agreement.</summary>
internal sealed class Spanish : LanguageSpeller
{
    /// <summary>
    /// This table runs to 29 because 16–29 are single words (dieciséis, veintidós). Below1000 reads
    /// it directly for any remainder under 30 except 1 and 21.
    /// </summary>
    private static readonly string[] Units =
        { "cero", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
          "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete", "dieciocho", "diecinueve",
          "veinte", "veintiuno", "veintidós", "veintitrés", "veinticuatro", "veinticinco", "veintiséis", "veintisiete", "veintiocho", "veintinueve" };
    /// <summary>
    /// Read for remainders 30–99, as the tens word, then " y " and the unit when the unit is not 0.
    /// </summary>
    private static readonly string[] Tens =
        { "", "", "veinte", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa" };
    /// <summary>
    /// Indexed by the hundreds digit. Entry 1 is "ciento" because exactly 100 returns "cien" before
    /// this table is read.
    /// </summary>
    private static readonly string[] Hundreds =
        { "", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos" };
    /// <summary>Indexed by the base-million chunk: 1 is 10^6, 2 is 10^12, 3 is 10^18.</summary>
    private static readonly string[] ScaleOne = { "", "millón", "billón", "trillón" };
    /// <summary>
    /// Chosen when the chunk's value is not exactly 1: 2,000,000 reads "dos millones".
    /// </summary>
    private static readonly string[] ScaleMany = { "", "millones", "billones", "trillones" };

    public override string Minus => "menos";

    public override string Connector => "con";

    protected override string Of(string noun) => "de";

    /// <summary>
    /// Takes the million-and-higher chunks first, inserting each at the front so the highest ends
    /// up first. It then appends the lowest six digits, which alone carry the requested gender and
    /// attributive form.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "cero";
        var parts = new List<string>();
        var chunk = 0;
        // Chunks of six digits, least significant first; the scale words are masculine and take
        // "un": "un millón", "veintiún millones".
        for (var t = n / 1_000_000; t > 0; t /= 1_000_000)
        {
            // v is this chunk's value. chunk counts 1 for millions, 2 for 10^12 and 3 for 10^18,
            // matching the scale arrays; a ulong reaches no further chunk.
            var v = (int)(t % 1_000_000);
            chunk++;
            // Chunk counts are masculine and shortened: 21,000,000 gives v = 21, "veintiún
            // millones", and 1,000,000 gives "un millón".
            if (v > 0) parts.Insert(0, Below1000000(v, false, true) + " " + (v == 1 ? ScaleOne[chunk] : ScaleMany[chunk]));
        }
        // The remainder below a million keeps the caller's gender: 201 feminine reads "doscientas
        // una".
        parts.Add(Below1000000((int)(n % 1_000_000), gender == Gender.Feminine, attributive));
        return Join(parts);
    }

    /// <summary>shortOne is true where "uno" shortens to "un": before a noun or "mil".</summary>
    private static string Below1000000(int n, bool fem, bool shortOne)
    {
        // The count before "mil" is always spelled with shortOne set, so 21,000 reads "veintiún
        // mil" (feminine "veintiuna mil"). Exactly 1,000 is a bare "mil" with no "un".
        int thousands = n / 1000;
        var parts = new List<string>();
        if (thousands == 1) parts.Add("mil");
        else if (thousands > 1) parts.Add(Below1000(thousands, fem, true) + " mil");
        // The last three digits use the caller's shortOne, so a counted 1 stays "uno" and a 1
        // before a noun becomes "un".
        if (n % 1000 > 0) parts.Add(Below1000(n % 1000, fem, shortOne));
        return Join(parts);
    }

    private static string Below1000(int n, bool fem, bool shortOne)
    {
        // Exactly 100 reads "cien"; 101–199 use "ciento".
        if (n == 100) return "cien";
        // When h = 0, Hundreds[0] is the empty first entry. The feminine swap turns "doscientos"
        // into "doscientas" and leaves "ciento" alone, because it needs h > 1.
        int h = n / 100, r = n % 100;
        var parts = new List<string> { fem && h > 1 ? Hundreds[h].Replace("ientos", "ientas") : Hundreds[h] };
        if (r > 0)
        {
            // one serves both a bare 1 and the unit after "y": 31 reads "treinta y uno", "treinta
            // y un" or "treinta y una". Feminine takes precedence over shortOne.
            var one = fem ? "una" : shortOne ? "un" : "uno";
            if (r == 1) parts.Add(one);
            else if (r == 21) parts.Add(fem ? "veintiuna" : shortOne ? "veintiún" : "veintiuno");
            else if (r < 30) parts.Add(Units[r]);
            else parts.Add(Tens[r / 10] + (r % 10 == 0 ? "" : " y " + (r % 10 == 1 ? one : Units[r % 10])));
        }
        return Join(parts);
    }
}

/// <summary>French: 70-79 = soixante-dix…, 80-99 = quatre-vingt(s)…, milliard for 10⁹.</summary>
internal sealed class French : LanguageSpeller
{
    /// <summary>
    /// Entries 10–19 also serve 70–79 and 90–99, read as Units[10 + u] after "soixante-" or
    /// "quatre-vingt-".
    /// </summary>
    private static readonly string[] Units =
        { "zéro", "un", "deux", "trois", "quatre", "cinq", "six", "sept", "huit", "neuf",
          "dix", "onze", "douze", "treize", "quatorze", "quinze", "seize", "dix-sept", "dix-huit", "dix-neuf" };
    /// <summary>
    /// Stops at "soixante" because Below100 builds 70 and above from 60 and 80.
    /// </summary>
    private static readonly string[] Tens = { "", "", "vingt", "trente", "quarante", "cinquante", "soixante" };
    /// <summary>
    /// Indexed by group number: 10^9 is "milliard", 10^12 "billion" and 10^18 "trillion". Index 1
    /// is not read because Cardinal writes "mille" itself.
    /// </summary>
    private static readonly string[] Scales = { "", "mille", "million", "milliard", "billion", "billiard", "trillion" };

    public override string Minus => "moins";

    public override string Connector => "et";

    /// <summary>
    /// Only 0 and 1 fall in One, every value above 1 is Many, and Few is never returned.
    /// </summary>
    public override PluralCategory Plural(ulong n) => n > 1 ? PluralCategory.Many : PluralCategory.One;

    /// <summary>
    /// Elides to "d'" when the noun starts with a, e, i, o, u, é, è or ê in either case; any other
    /// first letter gives "de".
    /// </summary>
    protected override string Of(string noun) =>
        "aeiouéèê".IndexOf(char.ToLowerInvariant(noun[0])) >= 0 ? "d'" : "de";

    /// <summary>
    /// Only the lowest group takes the requested gender; the groups above are spelled masculine.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "zéro";
        var fem = gender == Gender.Feminine;
        var groups = Groups(n);
        var parts = new List<string>();
        for (var g = groups.Length - 1; g >= 0; g--)
        {
            var v = groups[g];
            if (v == 0) continue;
            switch (g)
            {
                // final is set here, so a trailing "cents" or "quatre-vingts" keeps its s at the
                // very end of the number.
                case 0: parts.Add(Below1000(v, fem, final: true)); break;
                // "mille" never takes "un" or a plural, and its count is spelled non-final:
                // 200,000 reads "deux cent mille" and 80,000 "quatre-vingt mille".
                case 1: parts.Add(v == 1 ? "mille" : Below1000(v, false, final: false) + " mille"); break;
                // Million and above are nouns, so the count keeps its final s and the scale word
                // adds one above 1: 200,000,000 reads "deux cents millions".
                default: parts.Add(Below1000(v, false, final: true) + " " + Scales[g] + (v > 1 ? "s" : "")); break;
            }
        }
        return Join(parts);
    }

    private static string Below1000(int n, bool fem, bool final)
    {
        // A single hundred is a bare "cent". Multiples take an s only when nothing follows and
        // final is set: 300 reads "trois cents" and 301 "trois cent un".
        int h = n / 100, r = n % 100;
        var parts = new List<string>();
        if (h == 1) parts.Add("cent");
        else if (h > 1) parts.Add(Units[h] + " cent" + (r == 0 && final ? "s" : ""));
        if (r > 0) parts.Add(Below100(r, fem, final));
        return Join(parts);
    }

    private static string Below100(int n, bool fem, bool final)
    {
        // fem turns a trailing 1 into "une", including after "et" and in 81.
        var one = fem ? "une" : "un";
        if (n == 1) return one;
        if (n < 20) return Units[n];
        int t = n / 10, u = n % 10;
        // Up to 69, round tens stand alone, 21–61 ending in 1 take " et ", and the rest take a
        // hyphen: 21 reads "vingt et un" and 45 "quarante-cinq".
        if (t < 7)
            return u == 0 ? Tens[t] : u == 1 ? Tens[t] + " et " + one : Tens[t] + "-" + Units[u];
        // 70–79 count on from 60 with the words for 10–19: 71 reads "soixante et onze" and 77
        // "soixante-dix-sept".
        if (t == 7)
            return u == 1 ? "soixante et onze" : "soixante-" + Units[10 + u];
        // 80 keeps its s only when final. 81 takes a hyphen, not "et": "quatre-vingt-un".
        if (t == 8)
            return u == 0 ? (final ? "quatre-vingts" : "quatre-vingt") : "quatre-vingt-" + (u == 1 ? one : Units[u]);
        // Only 90–99 reach this line: 91 reads "quatre-vingt-onze" and 99 "quatre-vingt-dix-neuf".
        return "quatre-vingt-" + Units[10 + u];
    }
}

/// <summary>Portuguese: Brazilian short scale (milhão) or Portugal long scale (milhão/bilião).</summary>
internal sealed class Portuguese : LanguageSpeller
{
    private static readonly string[] Tens =
        { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
    private static readonly string[] Hundreds =
        { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos", "setecentos", "oitocentos", "novecentos" };

    /// <summary>
    /// Brazilian scale words, indexed by three-digit group number. Entries 0 and 1 are empty
    /// because AddThousands spells everything below a million.
    /// </summary>
    private static readonly string[] BrazilOne = { "", "", "milhão", "bilhão", "trilhão", "quatrilhão", "quintilhão" };
    private static readonly string[] BrazilMany = { "", "", "milhões", "bilhões", "trilhões", "quatrilhões", "quintilhões" };
    /// <summary>
    /// Portugal scale words, indexed by base-million chunk: 1 is 10^6, 2 is 10^12 and 3 is 10^18.
    /// </summary>
    private static readonly string[] PortugalOne = { "", "milhão", "bilião", "trilião" };
    private static readonly string[] PortugalMany = { "", "milhões", "biliões", "triliões" };

    /// <summary>
    /// Selects the scale and the spellings of 16, 17 and 19; it is set once in the constructor.
    /// </summary>
    private readonly bool _brazil;

    public Portuguese(bool brazil)
    {
        _brazil = brazil;
        // Only the entries for 16, 17 and 19 differ between the variants, for example dezesseis
        // versus dezasseis.
        _units = new[]
        {
            "zero", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove",
            "dez", "onze", "doze", "treze", "catorze", "quinze",
            brazil ? "dezesseis" : "dezasseis", brazil ? "dezessete" : "dezassete", "dezoito", brazil ? "dezenove" : "dezanove",
        };
    }

    public override string Minus => "menos";

    public override string Connector => "e";

    protected override string Of(string noun) => "de";

    /// <summary>
    /// Holds 0–19 for the chosen variant and is read only through Unit.
    /// </summary>
    private readonly string[] _units;

    /// <summary>
    /// Each piece is kept with the numeric value it spells so JoinParts can decide where " e "
    /// goes. Only the part below a million takes the requested gender; attributive is not read.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "zero";
        var fem = gender == Gender.Feminine;

        var parts = new List<(string Text, int Value)>();

        if (_brazil)
        {
            var groups = Groups(n);
            for (var g = groups.Length - 1; g >= 2; g--)
            {
                var v = groups[g];
                if (v == 0) continue;
                // Counts before milhão and higher scales stay masculine: 2,000,000 reads "dois
                // milhões".
                parts.Add((Below1000(v, false) + " " + (v == 1 ? BrazilOne[g] : BrazilMany[g]), v));
            }
            AddThousands(parts, (int)(n % 1_000_000), fem);
        }
        else
        {
            // Portugal long scale: exact chain 10^{6i} of milhões/biliões/triliões.
            var count = new List<int>();
            // count[i] is the i-th base-million chunk, least significant first: 2,500,000,000,000
            // gives count = [0, 500000, 2].
            for (var t = n; t > 0; t /= 1_000_000) count.Add((int)(t % 1_000_000));

            for (var i = count.Count - 1; i >= 1; i--)
            {
                var v = count[i];
                if (v == 0) continue;
                var chunk = new List<(string, int)>();
                AddThousands(chunk, v, false);
                // A chunk can reach 999,999, so it is spelled through AddThousands on its own. Its
                // stored value is that of its last spoken piece: 10^12 + 5·10^6 gives "um bilião",
                // then "cinco milhões" with value 5, which JoinParts links with " e ".
                parts.Add((JoinParts(chunk) + " " + (v == 1 ? PortugalOne[i] : PortugalMany[i]), v % 1000 != 0 ? v % 1000 : v / 1000));
            }
            // count[0] always exists because n > 0 adds at least one chunk.
            AddThousands(parts, count[0], fem);
        }
        return JoinParts(parts);
    }

    /// <summary>Splits a value below a million into its thousands and the rest.</summary>
    private void AddThousands(List<(string Text, int Value)> parts, int c, bool fem)
    {
        int thousands = c / 1000, below = c % 1000;
        // Exactly one thousand is a bare "mil".
        if (thousands == 1) parts.Add(("mil", 1));
        else if (thousands > 1) parts.Add((Below1000(thousands, fem) + " mil", thousands));
        if (below > 0) parts.Add((Below1000(below, fem), below));
    }

    /// <summary>
    /// " e " goes only before the last piece, and only when its value is below 100 or a whole
    /// hundred: 1,200 reads "mil e duzentos", but 1,250 reads "mil duzentos e cinquenta". parts
    /// must not be empty, because parts[0] is read unconditionally.
    /// </summary>
    private static string JoinParts(List<(string Text, int Value)> parts)
    {
        var s = parts[0].Text;
        for (var k = 1; k < parts.Count; k++)
        {
            bool final = k == parts.Count - 1 && (parts[k].Value < 100 || parts[k].Value % 100 == 0);
            s += (final ? " e " : " ") + parts[k].Text;
        }
        return s;
    }

    private string Below1000(int n, bool fem)
    {
        // Exactly 100 is "cem", while 101–199 use "cento": 120 reads "cento e vinte".
        if (n == 100) return "cem";
        int h = n / 100, r = n % 100;
        var parts = new List<string>();
        if (h > 0)
            parts.Add(fem && h > 1 ? Hundreds[h].Replace("entos", "entas") : Hundreds[h]);
        if (r > 0) parts.Add(Below100(r, fem));
        // Inside a hundred every piece is linked with " e ": 342 reads "trezentos e quarenta e
        // dois".
        return string.Join(" e ", parts);
    }

    private string Below100(int n, bool fem)
    {
        if (n < 20) return Unit(n, fem);
        int u = n % 10;
        return u == 0 ? Tens[n / 10] : Tens[n / 10] + " e " + Unit(u, fem);
    }

    /// <summary>
    /// Only 1 and 2 have feminine forms, "uma" and "duas".
    /// </summary>
    private string Unit(int u, bool fem) =>
        fem && u == 1 ? "uma" : fem && u == 2 ? "duas" : _units[u];
}

/// <summary>Italian: milione/miliardo scales, mille/mila, vowel elision and accented -tré.</summary>
internal sealed class Italian : LanguageSpeller
{
    private static readonly string[] Units =
        { "zero", "uno", "due", "tre", "quattro", "cinque", "sei", "sette", "otto", "nove",
          "dieci", "undici", "dodici", "tredici", "quattordici", "quindici", "sedici",
          "diciassette", "diciotto", "diciannove" };
    private static readonly string[] Tens =
        { "", "", "venti", "trenta", "quaranta", "cinquanta", "sessanta", "settanta", "ottanta", "novanta" };
    /// <summary>
    /// Indexed by group number from 2 up; Cardinal writes "mille" and "mila" itself.
    /// </summary>
    private static readonly string[] ScaleOne = { "", "", "milione", "miliardo", "bilione", "biliardo", "trilione" };
    private static readonly string[] ScaleMany = { "", "", "milioni", "miliardi", "bilioni", "biliardi", "trilioni" };

    public override string Minus => "meno";

    public override string Connector => "e";

    protected override string Of(string noun) => "di";

    /// <summary>
    /// A lone 1 depends on attributive and gender. In larger numbers a final 1 is spelled inside
    /// the compound as "uno".
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "zero";
        if (n == 1)
        {
            if (!attributive) return "uno";
            return gender == Gender.Feminine ? "una" : "un";
        }

        var groups = Groups(n);
        var parts = new List<string>();

        for (var g = groups.Length - 1; g >= 2; g--)
        {
            var v = groups[g];
            if (v == 0) continue;
            // Groups from a million up are separate words: "un milione", "due miliardi".
            parts.Add(v == 1 ? "un " + ScaleOne[g] : Below1000(v) + " " + ScaleMany[g]);
        }

        // The thousands and the rest form one word with no space: 2,021 reads "duemilaventuno" and
        // 1,500 "millecinquecento".
        var low = "";
        if (groups.Length > 1 && groups[1] > 0)
            low = groups[1] == 1 ? "mille" : Below1000(groups[1]) + "mila";
        if (groups[0] > 0)
            low += Below1000(groups[0]);
        parts.Add(low);

        // Compounds ending in "tre" take the accent: "ventitré", "centotré".
        var words = Join(parts).Split(' ');
        // A length above 3 leaves the bare word "tre" unaccented, so "tre milioni" is unchanged
        // while "duemilatre" becomes "duemilatré".
        for (var w = 0; w < words.Length; w++)
            if (words[w].Length > 3 && words[w].EndsWith("tre"))
                words[w] = words[w][..^3] + "tré";
        return string.Join(" ", words);
    }

    private static string Below1000(int n)
    {
        int h = n / 100, r = n % 100;
        // One hundred is "cento" without a digit word; higher hundreds prefix the digit, as in
        // "duecento".
        string s = h == 1 ? "cento" : h > 1 ? Units[h] + "cento" : "";
        if (r == 0) return s;
        // Drop the vowel before an 8: "centotto", "centottanta".
        if (h > 0 && (r == 8 || r / 10 == 8)) s = s[..^1];
        return s + Below100(r);
    }

    private static string Below100(int n)
    {
        if (n < 20) return Units[n];
        int u = n % 10;
        var w = Tens[n / 10];
        if (u == 0) return w;
        // Drop the vowel before uno/otto: "ventuno", "trentotto".
        if (u == 1 || u == 8) w = w[..^1];
        return w + Units[u];
    }
}

/// <summary>East Slavic (Russian, Ukrainian): agreeing forms for 1 and 2 (один/одна, два/две)
/// and plural forms keyed on the group's own value.</summary>
internal sealed class EastSlavic : LanguageSpeller
{
    /// <summary>
    /// These are the forms that differ between Russian and Ukrainian: the zero and minus words,
    /// feminine and neuter 1, and feminine 2.
    /// </summary>
    private readonly string _zero, _minus, _oneF, _oneN, _twoF;
    private readonly string[] _units, _tens, _hundreds;
    /// <summary>
    /// Columns are indexed by the PluralCategory value (0 One, 1 Few, 2 Many); row 0 is empty for
    /// the lowest group.
    /// </summary>
    private readonly string[][] _scales; // per group: [one, few, many]

    /// <summary>
    /// units[0] is empty because Below1000 only looks up a unit when it is above 0.
    /// </summary>
    public static EastSlavic Russian() => new(
        zero: "ноль", minus: "минус", oneF: "одна", oneN: "одно", twoF: "две",
        units: new[] { "", "один", "два", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять",
            "десять", "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать", "восемнадцать", "девятнадцать" },
        tens: new[] { "", "", "двадцать", "тридцать", "сорок", "пятьдесят", "шестьдесят", "семьдесят", "восемьдесят", "девяносто" },
        hundreds: new[] { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" },
        scales: new[]
        {
            new[] { "", "", "" },
            new[] { "тысяча", "тысячи", "тысяч" },
            new[] { "миллион", "миллиона", "миллионов" },
            new[] { "миллиард", "миллиарда", "миллиардов" },
            new[] { "триллион", "триллиона", "триллионов" },
            new[] { "квадриллион", "квадриллиона", "квадриллионов" },
            new[] { "квинтиллион", "квинтиллиона", "квинтиллионов" },
        });

    public static EastSlavic Ukrainian() => new(
        zero: "нуль", minus: "мінус", oneF: "одна", oneN: "одне", twoF: "дві",
        units: new[] { "", "один", "два", "три", "чотири", "п'ять", "шість", "сім", "вісім", "дев'ять",
            "десять", "одинадцять", "дванадцять", "тринадцять", "чотирнадцять", "п'ятнадцять", "шістнадцять", "сімнадцять", "вісімнадцять", "дев'ятнадцять" },
        tens: new[] { "", "", "двадцять", "тридцять", "сорок", "п'ятдесят", "шістдесят", "сімдесят", "вісімдесят", "дев'яносто" },
        hundreds: new[] { "", "сто", "двісті", "триста", "чотириста", "п'ятсот", "шістсот", "сімсот", "вісімсот", "дев'ятсот" },
        scales: new[]
        {
            new[] { "", "", "" },
            new[] { "тисяча", "тисячі", "тисяч" },
            new[] { "мільйон", "мільйони", "мільйонів" },
            new[] { "мільярд", "мільярди", "мільярдів" },
            new[] { "трильйон", "трильйони", "трильйонів" },
            new[] { "квадрильйон", "квадрильйони", "квадрильйонів" },
            new[] { "квінтильйон", "квінтильйони", "квінтильйонів" },
        });

    private EastSlavic(string zero, string minus, string oneF, string oneN, string twoF,
        string[] units, string[] tens, string[] hundreds, string[][] scales)
    {
        _zero = zero; _minus = minus; _oneF = oneF; _oneN = oneN; _twoF = twoF;
        _units = units; _tens = tens; _hundreds = hundreds; _scales = scales;
    }

    public override string Minus => _minus;

    /// <summary>
    /// Calls the shared SlavicPlural with false; Polish passes true.
    /// </summary>
    public override PluralCategory Plural(ulong n) => SlavicPlural(n, false);

    /// <summary>
    /// Only the lowest group takes the caller's gender. The thousand count agrees with a feminine
    /// noun and higher counts with masculine nouns, so the 2 in 2,000 uses the feminine two word
    /// and the 2 in 2,000,000 the masculine one.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return _zero;
        var groups = Groups(n);
        var parts = new List<string>();
        for (var g = groups.Length - 1; g >= 0; g--)
        {
            var v = groups[g];
            if (v == 0) continue;
            if (g == 0) { parts.Add(Below1000(v, gender)); continue; }
            var unit = Below1000(v, g == 1 ? Gender.Feminine : Gender.Masculine);
            // The scale form comes from the group's value alone, with the category cast to its
            // column index: 21,000 picks the form for 21, not for 21,000.
            parts.Add(unit + " " + _scales[g][(int)Plural((ulong)v)]);
        }
        return Join(parts);
    }

    private string Below1000(int n, Gender gender)
    {
        // _hundreds[0] is empty, so a value under 100 starts with an empty first piece.
        var parts = new List<string> { _hundreds[n / 100] };
        int r = n % 100;
        // From 20 up, the tens word goes in and r keeps only the unit; 11–19 stay whole in _units.
        if (r >= 20) { parts.Add(_tens[r / 10]); r %= 10; }
        if (r > 0) parts.Add(Unit(r, gender));
        return Join(parts);
    }

    private string Unit(int u, Gender gender)
    {
        // 1 has three forms: neuter, feminine, and the masculine table entry.
        if (u == 1) return gender switch { Gender.Neuter => _oneN, Gender.Feminine => _oneF, _ => _units[1] };
        if (u == 2 && gender == Gender.Feminine) return _twoF;
        return _units[u];
    }
}

/// <summary>Polish: long scale from bilion (10¹²), scale forms keyed on the group's own value.</summary>
internal sealed class Polish : LanguageSpeller
{
    private static readonly string[] Units =
        { "zero", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć",
          "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
    private static readonly string[] Tens =
        { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
    private static readonly string[] Hundreds =
        { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
    /// <summary>
    /// Rows are indexed by group number and columns by PluralCategory index: One, Few, Many.
    /// </summary>
    private static readonly string[][] Scales =
    {
        new[] { "", "", "" },
        new[] { "tysiąc", "tysiące", "tysięcy" },
        new[] { "milion", "miliony", "milionów" },
        new[] { "miliard", "miliardy", "miliardów" },
        new[] { "bilion", "biliony", "bilionów" },
        new[] { "biliard", "biliardy", "biliardów" },
        new[] { "trylion", "tryliony", "trylionów" },
    };

    public override string Minus => "minus";

    /// <summary>
    /// Calls SlavicPlural with true, unlike the East Slavic class.
    /// </summary>
    public override PluralCategory Plural(ulong n) => SlavicPlural(n, true);

    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "zero";
        // A lone 1 agrees in gender, while a final 1 inside a larger number is always "jeden".
        if (n == 1) return gender == Gender.Neuter ? "jedno" : gender == Gender.Feminine ? "jedna" : "jeden";

        var groups = Groups(n);
        var parts = new List<string>();
        for (var g = groups.Length - 1; g >= 0; g--)
        {
            var v = groups[g];
            if (v == 0) continue;
            if (g == 0) { parts.Add(Below1000(v, gender)); continue; }
            // A single thousand, million, etc. is the bare scale word: "tysiąc", "milion".
            if (v == 1) parts.Add(Scales[g][0]);
            else parts.Add(Below1000(v, Gender.Masculine) + " " + Scales[g][(int)Plural((ulong)v)]);
        }
        return Join(parts);
    }

    private static string Below1000(int n, Gender gender)
    {
        // Hundreds[0] is empty for values under 100.
        var parts = new List<string> { Hundreds[n / 100] };
        int r = n % 100;
        if (r >= 20) { parts.Add(Tens[r / 10]); r %= 10; }
        // Only 2 has a feminine form, "dwie"; 1 is "jeden" for every gender here.
        if (r > 0) parts.Add(r == 2 && gender == Gender.Feminine ? "dwie" : Units[r]);
        return Join(parts);
    }
}

/// <summary>German: one word below a million, "eins"/"ein"/"eine", Million/Milliarde scales with plural -en.</summary>
internal sealed class German : LanguageSpeller
{
    private static readonly string[] Units =
        { "null", "eins", "zwei", "drei", "vier", "fünf", "sechs", "sieben", "acht", "neun",
          "zehn", "elf", "zwölf", "dreizehn", "vierzehn", "fünfzehn", "sechzehn", "siebzehn", "achtzehn", "neunzehn" };
    private static readonly string[] Tens =
        { "", "", "zwanzig", "dreißig", "vierzig", "fünfzig", "sechzig", "siebzig", "achtzig", "neunzig" };
    /// <summary>Indexed by the group number from Groups. Indexes 0 and 1 are written as one word.</summary>
    private static readonly string[] ScaleOne = { "", "", "Million", "Milliarde", "Billion", "Billiarde", "Trillion" };
    /// <summary>
    /// These plural scale nouns are used for any group value other than 1: "zwei Millionen".
    /// </summary>
    private static readonly string[] ScaleMany = { "", "", "Millionen", "Milliarden", "Billionen", "Billiarden", "Trillionen" };

    public override string Minus => "minus";

    public override string Connector => "und";

    /// <summary>
    /// Million and up are separate capitalised nouns, while the thousands and the rest form one
    /// word: 1,001 reads "eintausendeins". Gender only changes a final 1.
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "null";
        var groups = Groups(n);
        var parts = new List<string>();
        // The scale nouns are feminine: "eine Million", "einundzwanzig Millionen".
        for (var g = groups.Length - 1; g >= 2; g--)
        {
            var v = groups[g];
            if (v > 0) parts.Add(Below1000(v, "eine") + " " + (v == 1 ? ScaleOne[g] : ScaleMany[g]));
        }
        // A final 1 reads "eins" when counting, and "ein"/"eine" before a noun.
        var one = !attributive ? "eins" : gender == Gender.Feminine ? "eine" : "ein";
        // A thousands count ending in 1 uses "ein": 1,000 reads "eintausend" and 21,000
        // "einundzwanzigtausend".
        var low = groups.Length > 1 && groups[1] > 0 ? Below1000(groups[1], "ein") + "tausend" : "";
        if (groups[0] > 0) low += Below1000(groups[0], one);
        parts.Add(low);
        return Join(parts);
    }

    /// <summary>one is the word for a final 1.</summary>
    private static string Below1000(int n, string one)
    {
        int h = n / 100, r = n % 100;
        // A hundreds digit of 1 is "ein", so 100 reads "einhundert"; a digit of 0 adds nothing.
        var s = h == 0 ? "" : (h == 1 ? "ein" : Units[h]) + "hundert";
        // r = 1 is the only place the one argument is read: 101 reads "einhundert" followed by
        // that word.
        if (r == 1) return s + one;
        if (r < 20) return s + (r > 0 ? Units[r] : "");
        // The unit comes first: 21 reads "einundzwanzig".
        return s + (r % 10 == 0 ? "" : (r % 10 == 1 ? "ein" : Units[r % 10]) + "und") + Tens[r / 10];
    }
}

/// <summary>Dutch: one word below a thousand, "tweeëntwintig", "duizend" apart, invariant miljoen/miljard scales.</summary>
internal sealed class Dutch : LanguageSpeller
{
    private static readonly string[] Units =
        { "nul", "een", "twee", "drie", "vier", "vijf", "zes", "zeven", "acht", "negen",
          "tien", "elf", "twaalf", "dertien", "veertien", "vijftien", "zestien", "zeventien", "achttien", "negentien" };
    private static readonly string[] Tens =
        { "", "", "twintig", "dertig", "veertig", "vijftig", "zestig", "zeventig", "tachtig", "negentig" };
    /// <summary>Indexed by the group number from Groups. Index 1 is never read because Cardinal handles "duizend" itself.</summary>
    private static readonly string[] Scales = { "", "duizend", "miljoen", "miljard", "biljoen", "biljard", "triljoen" };

    public override string Minus => "min";

    public override string Connector => "en";

    /// <summary>
    /// The thousands and the part below are separate pieces. Each scale from a million up follows
    /// its count as a separate word that never changes: "twee miljoen".
    /// </summary>
    public override string Cardinal(ulong n, Gender gender, bool attributive)
    {
        if (n == 0) return "nul";
        var groups = Groups(n);
        var parts = new List<string>();
        for (var g = groups.Length - 1; g >= 0; g--)
        {
            var v = groups[g];
            if (v == 0) continue;
            // "duizend" takes no "een" and joins its count: "tweeduizend".
            if (g == 1) parts.Add(v == 1 ? "duizend" : Below1000(v) + "duizend");
            else parts.Add(Join(new[] { Below1000(v), Scales[g] }));
        }
        return Join(parts);
    }

    private static string Below1000(int n)
    {
        int h = n / 100, r = n % 100;
        // 100 reads "honderd", never "eenhonderd".
        var s = h == 0 ? "" : (h == 1 ? "" : Units[h]) + "honderd";
        // Below 20 the table word is appended directly: 113 reads "honderddertien".
        if (r < 20) return s + (r > 0 ? Units[r] : "");
        // Round tens take no unit: 340 reads "driehonderdveertig".
        if (r % 10 == 0) return s + Tens[r / 10];
        // The unit comes first, and "en" takes a diaeresis after an e: "tweeëntwintig".
        var unit = Units[r % 10];
        // Only units ending in e take "ën": 22 reads "tweeëntwintig" and 23 "drieëntwintig", but
        // 21 reads "eenentwintig".
        return s + unit + (unit.EndsWith("e") ? "ën" : "en") + Tens[r / 10];
    }
}
