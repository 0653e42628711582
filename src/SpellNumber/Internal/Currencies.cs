using System.Collections.Generic;

namespace SpellNumber.Internal;

/// <summary>A unit noun: the gender a count agrees with, and the noun's forms by PluralCategory.</summary>
internal sealed class UnitNoun
{
    /// <summary>
    /// Always three entries when the constructor gets one to three forms, one per PluralCategory.
    /// </summary>
    private readonly string[] _forms;

    /// <summary>
    /// Forms in PluralCategory order (One, Few, Many). Two forms are One and Many, Few being Many;
    /// a single form is invariant.
    /// </summary>
    public UnitNoun(Gender gender, params string[] forms)
    {
        Gender = gender;
        // Pads short lists: ("dollar", "dollars") becomes [dollar, dollars, dollars] and ("Euro")
        // becomes [Euro, Euro, Euro]. Three or more forms are kept as given.
        _forms = forms.Length switch
        {
            1 => new[] { forms[0], forms[0], forms[0] },
            2 => new[] { forms[0], forms[1], forms[1] },
            _ => forms,
        };
    }

    public Gender Gender { get; }

    /// <summary>
    /// The category's numeric value is the index, so the form order must match PluralCategory's
    /// values.
    /// </summary>
    public string this[PluralCategory category] => _forms[(int)category];
}

/// <summary>The supported currencies, with their major and minor unit in every spelling language.</summary>
internal static class Currencies
{
    /// <summary>
    /// Every currency maps each spelling-language code, with "pt-PT" apart from "pt", to its
    /// (major, minor) nouns. The noun's gender picks the count's form: 21 in Spanish is "veintiún
    /// euros" but "veintiuna libras".
    /// </summary>
    public static readonly IReadOnlyList<Currency> List = new[]
    {
        new Currency("USD", "US dollar", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            ["en"] = (M("dollar", "dollars"), M("cent", "cents")),
            ["es"] = (M("dólar", "dólares"), M("centavo", "centavos")),
            ["fr"] = (M("dollar", "dollars"), M("cent", "cents")),
            ["pt"] = (M("dólar", "dólares"), M("centavo", "centavos")),
            ["pt-PT"] = (M("dólar", "dólares"), M("cêntimo", "cêntimos")),
            ["ru"] = (M("доллар", "доллара", "долларов"), M("цент", "цента", "центов")),
            ["de"] = (M("Dollar"), M("Cent")),
            ["it"] = (M("dollaro", "dollari"), M("centesimo", "centesimi")),
            ["pl"] = (M("dolar", "dolary", "dolarów"), M("cent", "centy", "centów")),
            ["uk"] = (M("долар", "долари", "доларів"), M("цент", "центи", "центів")),
            ["nl"] = (M("dollar"), M("cent")),
        }),
        new Currency("EUR", "Euro", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            // Single-form nouns such as "евро" or "Euro" read the same for every count. The Polish
            // euro is neuter.
            ["en"] = (M("euro", "euros"), M("cent", "cents")),
            ["es"] = (M("euro", "euros"), M("céntimo", "céntimos")),
            ["fr"] = (M("euro", "euros"), M("centime", "centimes")),
            ["pt"] = (M("euro", "euros"), M("centavo", "centavos")),
            ["pt-PT"] = (M("euro", "euros"), M("cêntimo", "cêntimos")),
            ["ru"] = (M("евро"), M("цент", "цента", "центов")),
            ["de"] = (M("Euro"), M("Cent")),
            ["it"] = (M("euro"), M("centesimo", "centesimi")),
            ["pl"] = (N("euro"), M("cent", "centy", "centów")),
            ["uk"] = (M("євро"), M("цент", "центи", "центів")),
            ["nl"] = (M("euro"), M("cent")),
        }),
        new Currency("GBP", "Pound sterling", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            ["en"] = (M("pound", "pounds"), M("penny", "pence")),
            ["es"] = (F("libra", "libras"), M("penique", "peniques")),
            ["fr"] = (F("livre", "livres"), M("penny", "pence")),
            ["pt"] = (F("libra", "libras"), M("pêni", "pence")),
            ["pt-PT"] = (F("libra", "libras"), M("péni", "pence")),
            ["ru"] = (M("фунт", "фунта", "фунтов"), N("пенни")),
            ["de"] = (N("Pfund"), M("Penny", "Pence")),
            ["it"] = (F("sterlina", "sterline"), M("penny", "pence")),
            ["pl"] = (M("funt", "funty", "funtów"), M("pens", "pensy", "pensów")),
            ["uk"] = (M("фунт", "фунти", "фунтів"), N("пенні")),
            ["nl"] = (N("pond"), M("penny", "pence")),
        }),
        new Currency("BRL", "Brazilian real", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            ["en"] = (M("real", "reais"), M("centavo", "centavos")),
            ["es"] = (M("real", "reales"), M("centavo", "centavos")),
            ["fr"] = (M("réal", "réais"), M("centavo", "centavos")),
            ["pt"] = (M("real", "reais"), M("centavo", "centavos")),
            ["pt-PT"] = (M("real", "reais"), M("centavo", "centavos")),
            ["ru"] = (M("реал", "реала", "реалов"), N("сентаво")),
            ["de"] = (M("Real"), M("Centavo", "Centavos")),
            ["it"] = (M("real"), M("centavo", "centavos")),
            ["pl"] = (M("real", "reale", "reali"), N("centavo")),
            ["uk"] = (M("реал", "реали", "реалів"), N("сентаво")),
            ["nl"] = (M("real"), M("centavo")),
        }),
        new Currency("RUB", "Russian ruble", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            // Russian forms are One, Few, Many: 1 and 21 take "рубль", 2 to 4 take "рубля" and 5
            // takes "рублей". The feminine копейка makes 22 "двадцать две копейки".
            ["en"] = (M("ruble", "rubles"), M("kopeck", "kopecks")),
            ["es"] = (M("rublo", "rublos"), M("kopek", "kopeks")),
            ["fr"] = (M("rouble", "roubles"), M("kopeck", "kopecks")),
            ["pt"] = (M("rublo", "rublos"), M("copeque", "copeques")),
            ["pt-PT"] = (M("rublo", "rublos"), M("copeque", "copeques")),
            ["ru"] = (M("рубль", "рубля", "рублей"), F("копейка", "копейки", "копеек")),
            ["de"] = (M("Rubel"), F("Kopeke", "Kopeken")),
            ["it"] = (M("rublo", "rubli"), M("copeco", "copechi")),
            ["pl"] = (M("rubel", "ruble", "rubli"), F("kopiejka", "kopiejki", "kopiejek")),
            ["uk"] = (M("рубль", "рублі", "рублів"), F("копійка", "копійки", "копійок")),
            ["nl"] = (M("roebel"), F("kopeke", "kopeken")),
        }),
        new Currency("UAH", "Ukrainian hryvnia", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            ["en"] = (F("hryvnia", "hryvnias"), F("kopiyka", "kopiykas")),
            ["es"] = (F("grivna", "grivnas"), M("kopek", "kopeks")),
            ["fr"] = (F("hryvnia", "hryvnias"), M("kopeck", "kopecks")),
            ["pt"] = (F("hryvnia", "hryvnias"), M("copeque", "copeques")),
            ["pt-PT"] = (F("hryvnia", "hryvnias"), M("copeque", "copeques")),
            ["ru"] = (F("гривна", "гривны", "гривен"), F("копейка", "копейки", "копеек")),
            ["de"] = (F("Hrywnja"), F("Kopeke", "Kopeken")),
            ["it"] = (F("grivnia", "grivnie"), M("copeco", "copechi")),
            ["pl"] = (F("hrywna", "hrywny", "hrywien"), F("kopiejka", "kopiejki", "kopiejek")),
            ["uk"] = (F("гривня", "гривні", "гривень"), F("копійка", "копійки", "копійок")),
            ["nl"] = (F("hryvnja"), F("kopijka", "kopijky")),
        }),
        new Currency("PLN", "Polish złoty", new Dictionary<string, (UnitNoun, UnitNoun)>
        {
            // In Polish 22 takes Few, "dwadzieścia dwa złote", but 21 and 25 take Many, "złotych".
            // The Russian line gives Few and Many the same form.
            ["en"] = (M("zloty", "zlotys"), M("grosz", "groszy")),
            ["es"] = (M("esloti", "eslotis"), M("grosz", "groszy")),
            ["fr"] = (M("zloty", "zlotys"), M("grosz", "groszy")),
            ["pt"] = (M("zloty", "zlotys"), M("grosz", "groszy")),
            ["pt-PT"] = (M("zloty", "zlotys"), M("grosz", "groszy")),
            ["ru"] = (M("злотый", "злотых", "злотых"), M("грош", "гроша", "грошей")),
            ["de"] = (M("Złoty"), M("Grosz", "Groszy")),
            ["it"] = (M("zloty"), M("grosz", "groszy")),
            ["pl"] = (M("złoty", "złote", "złotych"), M("grosz", "grosze", "groszy")),
            ["uk"] = (M("злотий", "злоті", "злотих"), M("грош", "гроші", "грошів")),
            ["nl"] = (M("zloty"), M("grosz", "groszy")),
        }),
    };

    /// <summary>
    /// M, F and N only set the gender. The number of forms decides the padding in UnitNoun.
    /// </summary>
    private static UnitNoun M(params string[] forms) => new(Gender.Masculine, forms);

    private static UnitNoun F(params string[] forms) => new(Gender.Feminine, forms);

    private static UnitNoun N(params string[] forms) => new(Gender.Neuter, forms);
}
