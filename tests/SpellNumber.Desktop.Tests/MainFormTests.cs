using System.Windows.Forms;

namespace SpellNumber.Desktop.Tests;

/// <summary>The window under Mono and Xvfb, with its settings in a temporary folder.</summary>
public class MainFormTests
{
    /// <summary>
    /// A fresh folder per run keeps the tests off the real settings and off earlier runs.
    /// </summary>
    private static readonly string Folder = Path.Combine(Path.GetTempPath(), "SpellNumberTests" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// This must run before L or AppSettings builds its path, because L stores its path in a static
    /// field on first use.
    /// </summary>
    static MainFormTests()
    {
        // AppSettings and L keep their files under LocalApplicationData, which Mono takes from here.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
    }

    private static string SettingsFile => Path.Combine(Folder, "SpellNumber", "settings.txt");

    private static IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static List<string> Labels(Form form) => All(form).OfType<Label>().Select(l => l.Text).ToList();

    [Fact]
    public void Cards_show_the_words_roman_and_hex_of_the_input()
    {
        // Resets the shared static language and removes settings so earlier tests don't leak in.
        // Save also creates the folder that the Delete needs.
        L.Save("en");
        File.Delete(SettingsFile);
        using var form = new MainForm("MMXXVI");

        var labels = Labels(form);
        Assert.Contains("two thousand twenty-six", labels);
        Assert.Contains("two thousand twenty-six dollars", labels);
        Assert.Contains("MMXXVI", labels);
        // 2026 is 11111101010 in binary, grouped by four from the right.
        Assert.Contains("111 1110 1010", labels);
        Assert.Contains("7EA", labels);
    }

    [Fact]
    public void Choosing_a_UI_language_closes_the_window_for_one_in_that_language()
    {
        L.Save("en");
        var form = new MainForm("0xFF");
        form.Show();
        var picker = All(form).OfType<ComboBox>().First(c => c.Items.Count == L.Languages.Length && c.Items.Contains("Español"));
        picker.SelectedIndex = picker.Items.IndexOf("Español");
        // Bounded so that a window which never closes fails the test instead of hanging it.
        for (var i = 0; i < 100 && form.Visible; i++) Application.DoEvents();

        Assert.True(form.LanguageChanged);
        Assert.False(form.Visible);
        Assert.Equal("es", L.Current);
        using var reopened = new MainForm(form.LastInput);
        Assert.Contains("Leído como hexadecimal: 255", Labels(reopened));
        Assert.Equal("0xFF", reopened.LastInput);
        // L keeps the choice in static state, so English is restored for the other tests.
        L.Save("en");
    }

    [Fact]
    public void Settings_load_each_key_by_its_own_rule()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
        // Radix 37 clamps to 36, only "1" counts as true, an empty value reads as null, the last
        // duplicate key wins, and unknown or empty keys are ignored.
        File.WriteAllLines(SettingsFile, new[] { "Radix=37", "ChequeStyle=true", "Currency=", "SpellLanguage=de", "SpellLanguage=fr", "Theme=dark", "=x" });
        var settings = AppSettings.Load();
        Assert.Equal(36, settings.Radix);
        Assert.False(settings.ChequeStyle);
        Assert.Null(settings.Currency);
        Assert.Equal("fr", settings.SpellLanguage);

        File.WriteAllLines(SettingsFile, new[] { "Radix=16", "ChequeStyle=1", "Currency=EUR" });
        settings = AppSettings.Load();
        Assert.Equal(16, settings.Radix);
        Assert.True(settings.ChequeStyle);
        Assert.Equal("EUR", settings.Currency);
    }
}
