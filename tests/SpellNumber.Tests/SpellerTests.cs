/*
 * Checks Speller.ToWords against fixed spellings in each language. Cases cover compound words,
 * scale words, the sign, the long extremes, feminine agreement, and how loosely written language
 * codes map to a speller.
 */
namespace SpellNumber.Tests;

public class SpellerTests
{
    /// <summary>
    /// The long.MinValue case ends in eight, one past long.MaxValue, and is still spelled exactly.
    /// Spanish uses cien only for exactly 100 and a long scale, where 10^9 is mil millones. German
    /// joins everything below a million into one word but keeps Million separate. Dutch drops een
    /// before honderd and puts a space after duizend. French writes soixante et onze and adds s to
    /// round vingts and cents.
    /// </summary>
    [Theory]
    [InlineData("en", 1250, "one thousand two hundred fifty")]
    [InlineData("en", -42, "minus forty-two")]
    [InlineData("en", long.MaxValue, "nine quintillion two hundred twenty-three quadrillion three hundred seventy-two trillion thirty-six billion eight hundred fifty-four million seven hundred seventy-five thousand eight hundred seven")]
    [InlineData("en", long.MinValue, "minus nine quintillion two hundred twenty-three quadrillion three hundred seventy-two trillion thirty-six billion eight hundred fifty-four million seven hundred seventy-five thousand eight hundred eight")]
    [InlineData("es", 21, "veintiuno")]
    [InlineData("es", 100, "cien")]
    [InlineData("es", 101, "ciento uno")]
    [InlineData("es", 1250, "mil doscientos cincuenta")]
    [InlineData("es", 16, "dieciséis")]
    [InlineData("es", 500, "quinientos")]
    [InlineData("es", 21000, "veintiún mil")]
    [InlineData("es", 2000000, "dos millones")]
    [InlineData("es", 1000000000, "mil millones")]
    [InlineData("es", 1000000000000, "un billón")]
    [InlineData("de", 21, "einundzwanzig")]
    [InlineData("de", 101, "einhunderteins")]
    [InlineData("de", 1250, "eintausendzweihundertfünfzig")]
    [InlineData("de", 1000000, "eine Million")]
    [InlineData("de", 2000000000, "zwei Milliarden")]
    [InlineData("nl", 22, "tweeëntwintig")]
    [InlineData("nl", 101, "honderdeen")]
    [InlineData("nl", 1250, "duizend tweehonderdvijftig")]
    [InlineData("nl", 2000, "tweeduizend")]
    [InlineData("nl", 1000000, "een miljoen")]
    [InlineData("nl", -5, "min vijf")]
    [InlineData("fr", 71, "soixante et onze")]
    [InlineData("fr", 80, "quatre-vingts")]
    [InlineData("fr", 200, "deux cents")]
    [InlineData("fr", 2000000, "deux millions")]
    [InlineData("ru", 2000, "две тысячи")]
    [InlineData("ru", 21, "двадцать один")]
    [InlineData("uk", 2000, "дві тисячі")]
    [InlineData("pl", 1000, "tysiąc")]
    [InlineData("pl", 22000, "dwadzieścia dwa tysiące")]
    [InlineData("pt", 16, "dezesseis")]
    [InlineData("pt-PT", 16, "dezasseis")]
    [InlineData("it", 23, "ventitré")]
    public void ToWords_spells_each_languages_rules(string language, long number, string words) =>
        Assert.Equal(words, Speller.ToWords(number, language));

    /// <summary>
    /// Feminine agreement changes the units and the hundreds, as in Spanish doscientas, and in
    /// French it changes only the final un, giving vingt et une.
    /// </summary>
    [Theory]
    [InlineData("es", 21, "veintiuna")]
    [InlineData("es", 200, "doscientas")]
    [InlineData("ru", 2, "две")]
    [InlineData("pl", 1, "jedna")]
    [InlineData("pt", 2, "duas")]
    [InlineData("fr", 21, "vingt et une")]
    public void ToWords_agrees_with_a_feminine_noun(string language, long number, string words) =>
        Assert.Equal(words, Speller.ToWords(number, language, Gender.Feminine));

    [Fact]
    public void Language_codes_resolve_to_the_nearest_speller()
    {
        // Regional codes fall back to their base language. pt-AO still gets the European spelling
        // dezasseis, and an underscore works as the separator.
        Assert.Equal("um", Speller.ToWords(1, "pt-BR"));
        Assert.Equal("eins", Speller.ToWords(1, "de-AT"));
        Assert.Equal("dezasseis", Speller.ToWords(16, "pt_PT"));
        Assert.Equal("dezasseis", Speller.ToWords(16, "pt-AO"));
        // Codes are trimmed and compared without case. A null code makes IsSupported return false
        // but makes ToWords throw ArgumentNullException, while an unknown code throws
        // NotSupportedException.
        Assert.True(Speller.IsSupported(" EN-gb "));
        Assert.False(Speller.IsSupported(null!));
        Assert.Throws<NotSupportedException>(() => Speller.ToWords(1, "xx"));
        Assert.Throws<ArgumentNullException>(() => Speller.ToWords(1, null!));
    }
}
