/*
 * Checks Speller.ToCurrencyWords and Speller.FindCurrency by comparing the full phrase returned
 * for a given amount, currency code, language and style. Words style spells both the units and the
 * cents. Fraction style writes the cents as two digits over 100. Unknown codes and oversized
 * amounts are expected to throw.
 */
namespace SpellNumber.Tests;

public class CurrencyTests
{
    /// <summary>
    /// The 0.994 case shows cents are rounded to two places before spelling. The 7 and -5 cases
    /// show a zero cent part is left out entirely, and a negative amount gets a leading minus word.
    /// </summary>
    [Theory]
    [InlineData(1250.50, "one thousand two hundred fifty dollars and fifty cents")]
    [InlineData(1.01, "one dollar and one cent")]
    [InlineData(7, "seven dollars")]
    [InlineData(-5, "minus five dollars")]
    [InlineData(0.994, "zero dollars and ninety-nine cents")]
    public void Words_style_spells_the_rounded_cents(decimal amount, string words) =>
        Assert.Equal(words, Speller.ToCurrencyWords(amount, "USD", "en", CurrencyStyle.Words));

    /// <summary>
    /// Cents keep two digits even when zero. The 0.005 case expects 01/100, so a midpoint rounds up
    /// rather than to even. The lowercase "usd" shows the currency lookup ignores case.
    /// </summary>
    [Theory]
    [InlineData(1250.50, "one thousand two hundred fifty dollars and 50/100")]
    [InlineData(3, "three dollars and 00/100")]
    [InlineData(0.005, "zero dollars and 01/100")]
    public void Fraction_style_writes_the_cents_over_100(decimal amount, string words) =>
        Assert.Equal(words, Speller.ToCurrencyWords(amount, "usd", "en", CurrencyStyle.Fraction));

    /// <summary>
    /// The unit noun must agree with the number. Spanish 21 becomes veintiún before masculine euros
    /// but veintiuna before feminine libras. Russian chooses among рубль, копейки and копеек by the
    /// final digits, and Polish gives 22 złote but 21 and 25 złotych.
    /// </summary>
    [Theory]
    [InlineData(1.01, "GBP", "en", "one pound and one penny")]
    [InlineData(21, "EUR", "es", "veintiún euros")]
    [InlineData(21, "GBP", "es", "veintiuna libras")]
    [InlineData(1000000, "EUR", "fr", "un million d'euros")]
    [InlineData(1000000, "USD", "es", "un millón de dólares")]
    [InlineData(2500000, "USD", "es", "dos millones quinientos mil dólares")]
    [InlineData(1000000, "EUR", "it", "un milione di euro")]
    [InlineData(21.22, "RUB", "ru", "двадцать один рубль двадцать две копейки")]
    [InlineData(1250.50, "RUB", "ru", "одна тысяча двести пятьдесят рублей пятьдесят копеек")]
    [InlineData(5, "RUB", "ru", "пять рублей")]
    [InlineData(2, "UAH", "uk", "дві гривні")]
    [InlineData(22, "PLN", "pl", "dwadzieścia dwa złote")]
    [InlineData(25, "PLN", "pl", "dwadzieścia pięć złotych")]
    [InlineData(21, "PLN", "pl", "dwadzieścia jeden złotych")]
    [InlineData(2.02, "BRL", "pt", "dois reais e dois centavos")]
    [InlineData(1.5, "EUR", "fr", "un euro et cinquante centimes")]
    [InlineData(1, "EUR", "de", "ein Euro")]
    public void Amounts_agree_in_each_language(decimal amount, string currency, string language, string words) =>
        Assert.Equal(words, Speller.ToCurrencyWords(amount, currency, language, CurrencyStyle.Words));

    [Fact]
    public void Out_of_range_amounts_and_unknown_currencies_throw()
    {
        // 1E19 is just past long.MaxValue (about 9.22E18), so its whole part is out of range.
        Assert.Throws<ArgumentOutOfRangeException>(() => Speller.ToCurrencyWords(1E19m, "USD", "en", CurrencyStyle.Words));
        Assert.Throws<NotSupportedException>(() => Speller.ToCurrencyWords(1, "XYZ", "en", CurrencyStyle.Words));
        // FindCurrency returns null for an unknown code, while ToCurrencyWords throws for the same
        // code.
        Assert.Null(Speller.FindCurrency("XYZ"));
        Assert.Equal("EUR", Speller.FindCurrency("eur")!.Code);
    }
}
