using System;
using System.IO;
using SpellNumber;

namespace SpellNumber.Desktop;

internal static class Program
{
    /// <summary>
    /// Runs the window; when it closed to switch the UI language, opens a new one where it was,
    /// with the same input.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        var form = new MainForm();
        System.Windows.Forms.Application.Run(form);
        while (form.LanguageChanged)
        {
            var closed = form;
            form = new MainForm(closed.LastInput)
            {
                StartPosition = System.Windows.Forms.FormStartPosition.Manual,
                Bounds = closed.LastBounds,
                WindowState = closed.LastState,
            };
            System.Windows.Forms.Application.Run(form);
        }
    }
}

/// <summary>
/// Desktop persisted settings: last spelling language, currency, cheque style, and radix.
/// Stored in %LocalAppData%\SpellNumber\settings.txt as simple key=value lines.
/// </summary>
internal sealed class AppSettings
{
    private static readonly string FilePath =
        Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "SpellNumber",
            "settings.txt");

    public string? SpellLanguage { get; set; }
    public string? Currency { get; set; }
    public bool ChequeStyle { get; set; }

    /// <summary>Default 36. Only values in 2..36 are accepted on load.</summary>
    public int Radix { get; set; } = 36;

    /// <summary>
    /// Each key is applied independently, so a bad or missing entry keeps its default while the
    /// others still load. Later duplicates of a key overwrite earlier ones, and unknown keys are
    /// skipped.
    /// </summary>
    public static AppSettings Load()
    {
        AppSettings s = new();
        try
        {
            if (!File.Exists(FilePath)) return s;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int eq = line.IndexOf('=');
                // Lines without '=' or with an empty key (eq == 0) are skipped.
                if (eq <= 0) continue;
                string key = line.Substring(0, eq).Trim();
                // Only the first '=' splits the line, so a value may itself contain '='.
                string val = line.Substring(eq + 1).Trim();
                switch (key)
                {
                    // An empty value maps back to null, mirroring Save, which writes null as an
                    // empty value.
                    case "SpellLanguage": s.SpellLanguage = val.Length > 0 ? val : null; break;
                    case "Currency": s.Currency = val.Length > 0 ? val : null; break;
                    // Only exactly "1" means true; any other text, including "true", loads as
                    // false.
                    case "ChequeStyle": s.ChequeStyle = val == "1"; break;
                    case "Radix":
                        // Invariant culture keeps parsing symmetric with Save's invariant
                        // formatting. An out-of-range value such as 1 or 37 keeps the default 36.
                        if (int.TryParse(val, System.Globalization.NumberStyles.Integer,
                                System.Globalization.CultureInfo.InvariantCulture, out int r) && r >= 2 && r <= 36)
                            s.Radix = r;
                        break;
                }
            }
        }
        catch
        {
            // A corrupt or unreadable settings file should not prevent the app from starting.
        }
        return s;
    }

    public void Save()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllLines(
                FilePath,
                new[]
                {
                    "SpellLanguage=" + (SpellLanguage ?? ""),
                    "Currency=" + (Currency ?? ""),
                    "ChequeStyle=" + (ChequeStyle ? "1" : "0"),
                    "Radix=" + Radix.ToString(System.Globalization.CultureInfo.InvariantCulture)
                });
        }
        catch
        {
            // Ignore write failures (read-only file system, permissions, etc.).
        }
    }
}
