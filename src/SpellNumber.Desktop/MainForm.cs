/*
 * The program's single window turns one typed number into several readings: spelled-out words, a
 * money amount, a Roman numeral, and binary, octal, hexadecimal and any-base forms. The
 * constructor builds a header, a scrolling list of cards and a status bar, fills the input, and
 * then runs UpdateResults. Every edit to the input and every change to a picker or the radix
 * reruns UpdateResults, which parses the text once and feeds each ResultCard either a value or a
 * message. Picker and radix choices are saved to AppSettings as they change. The copy buttons
 * report through CopyText to the status bar.
 */
using System.Drawing.Drawing2D;
using System.Globalization;

namespace SpellNumber.Desktop;

/// <summary>
/// The single window of <b>spell number</b> — a long-scrolling list of cards:
///  input → words → amount → Roman → binary / octal / hexadecimal → any base.
/// Everything dark, teal, accented, and styled by hand.
/// </summary>
public sealed class MainForm : System.Windows.Forms.Form
{
    private readonly AppSettings _settings;
    private readonly System.Windows.Forms.ToolTip _tips;
    /// <summary>
    /// Counts down the 3-second period after a copy; its Tick handler stops it and puts the status
    /// bar back to its idle text.
    /// </summary>
    private readonly System.Windows.Forms.Timer _statusTimer;

    private System.Windows.Forms.Panel _header = null!;
    private System.Windows.Forms.FlowLayoutPanel _main = null!;
    private System.Windows.Forms.Label _status = null!;

    // input card
    private CardPanel _inputCard = null!;
    private System.Windows.Forms.Label _inputTitle = null!;
    private System.Windows.Forms.Label _inputHint = null!;
    private System.Windows.Forms.TextBox _input = null!;
    private System.Windows.Forms.Label _readAs = null!;
    private System.Windows.Forms.Label _spellInLabel = null!;
    private System.Windows.Forms.Label _currencyLabel = null!;
    private System.Windows.Forms.Label _styleLabel = null!;
    private System.Windows.Forms.ComboBox _spellIn = null!;
    private System.Windows.Forms.ComboBox _currency = null!;
    private System.Windows.Forms.ComboBox _style = null!;

    // result cards
    private ResultCard _words = null!;
    private ResultCard _amount = null!;
    private ResultCard _roman = null!;
    private ResultCard _binary = null!;
    private ResultCard _octal = null!;
    private ResultCard _hex = null!;
    private ResultCard _anyBase = null!;
    private System.Windows.Forms.NumericUpDown _radix = null!;

    /// <summary>True when the window closed to switch UI language.</summary>
    public bool LanguageChanged { get; private set; }
    /// <summary>Last bounds in <see cref="Form.RestoreBounds"/> terms, taken when the window closes.</summary>
    public System.Drawing.Rectangle LastBounds { get; private set; }
    /// <summary>
    /// Captured on close together with LastBounds; a minimized window is recorded as Normal.
    /// </summary>
    public System.Windows.Forms.FormWindowState LastState { get; private set; }
    /// <summary>Current text so a parent reopening the window carries it over.</summary>
    public string LastInput => _input.Text;

    /// <summary>
    /// Re-entry guard for LayoutInputCard: setting _inputCard.Height inside it raises Resize, which
    /// would call it again.
    /// </summary>
    private bool _layingOut;

    /// <summary>
    /// Used both to parse the input and to format every number the window shows, so separators
    /// follow the user's regional settings.
    /// </summary>
    private static System.Globalization.CultureInfo Culture => System.Globalization.CultureInfo.CurrentCulture;

    public MainForm(string? input = null)
    {
        _settings = AppSettings.Load();
        // Tooltips appear after 400 ms of hovering.
        _tips = new System.Windows.Forms.ToolTip { InitialDelay = 400 };
        _statusTimer = new System.Windows.Forms.Timer { Interval = 3000 };

        Text = L.T("WindowTitle");
        var wa = System.Windows.Forms.Screen.PrimaryScreen?.WorkingArea
                 ?? new System.Drawing.Rectangle(0, 0, 1400, 900);
        // Aims for 1040×900 but leaves 60 px horizontally and 40 px vertically of the working
        // area; for example, a 1366×728 area gives 1040×688. With no primary screen, a 1400×900
        // area is assumed.
        Size = new System.Drawing.Size(Math.Min(1040, wa.Width - 60), Math.Min(900, wa.Height - 40));
        MinimumSize = new System.Drawing.Size(760, 600);
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        BackColor = Theme.Background;
        ForeColor = Theme.Text;
        Font = Theme.Body;
        DoubleBuffered = true;
        // Keeps the default form icon when LoadIcon returns null.
        Icon = Theme.LoadIcon("app.ico") ?? Icon;

        BuildHeader();
        BuildStatus();
        BuildMain();

        // Header (Top) → main (Fill) → status (Bottom). WinForms docks
        // last-added first, so children are added in the opposite order.
        Controls.Add(_main);
        Controls.Add(_status);
        Controls.Add(_header);

        _statusTimer.Tick += (_, _) => { _statusTimer.Stop(); ShowReady(); };
        FormClosing += (_, _) =>
        {
            // A minimized state is stored as Normal so a reopened window does not start minimized.
            LastState = WindowState == System.Windows.Forms.FormWindowState.Minimized
                ? System.Windows.Forms.FormWindowState.Normal : WindowState;
            // When maximized or minimized, Bounds does not hold the normal-size rectangle, so
            // RestoreBounds is taken instead.
            LastBounds = WindowState == System.Windows.Forms.FormWindowState.Normal
                ? Bounds : RestoreBounds;
        };
        Shown += (_, _) =>
        {
            _input.Focus();
            // Selecting the whole text means the user's first keystroke replaces the example.
            _input.SelectAll();
        };

        _input.Text = input ?? Example;
        // Refreshes explicitly so every card and title is filled even if the assignment above
        // raises no TextChanged.
        UpdateResults();
    }

    /// <summary>"1 250.50" in the current culture.</summary>
    private static string Example =>
        1250.50m.ToString("#,0.00", Culture);

    // ===================================================================

    private void BuildHeader()
    {
        // Double buffering stops the gradient and brand text from flickering while the window is
        // resized.
        _header = new DoubleBufferedPanel { Dock = System.Windows.Forms.DockStyle.Top, Height = 96, BackColor = Theme.Background };
        _header.Paint += (_, e) =>
        {
            var g = e.Graphics;
            // A soft teal glow half-hidden at the right.
            var rect = new System.Drawing.Rectangle(_header.Width / 2, 0, _header.Width - _header.Width / 2, _header.Height);
            // Skips the gradient when the header has no width, as while it has not been laid out
            // yet.
            if (rect.Width > 0)
            {
                // The brush rectangle is one pixel wider than the fill on each side, so the fill's
                // edge pixels come from inside the gradient.
                using var gradient = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new System.Drawing.Rectangle(rect.X - 1, rect.Y, rect.Width + 2, rect.Height),
                    Theme.Background,
                    System.Drawing.Color.FromArgb(6, 63, 46),
                    System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                g.FillRectangle(gradient, rect);
            }
            // "Spell" + accented "Number"
            const System.Windows.Forms.TextFormatFlags flags =
                System.Windows.Forms.TextFormatFlags.NoPadding | System.Windows.Forms.TextFormatFlags.SingleLine;
            // The measured width of "Spell" uses the same font and NoPadding flags as the drawing
            // calls, so "Number" starts exactly where "Spell" ends.
            var spell = System.Windows.Forms.TextRenderer.MeasureText(g, "Spell", Theme.Brand, System.Drawing.Size.Empty, flags);
            System.Windows.Forms.TextRenderer.DrawText(g, "Spell", Theme.Brand,
                new System.Drawing.Point(26, 16), Theme.Text, flags);
            System.Windows.Forms.TextRenderer.DrawText(g, "Number", Theme.Brand,
                new System.Drawing.Point(26 + spell.Width, 16), Theme.AccentLight, flags);
            // A faint white rule (alpha 26 of 255) along the header's bottom edge.
            using var line = new System.Drawing.Pen(System.Drawing.Color.FromArgb(26, 255, 255, 255));
            g.DrawLine(line, 0, _header.Height - 1, _header.Width, _header.Height - 1);
        };
        _header.Resize += (_, _) => _header.Invalidate();

        var tagline = Theme.MakeLabel(L.T("Tagline"), Theme.Subtitle, Theme.TextMuted);
        tagline.Location = new System.Drawing.Point(26, 58);
        _header.Controls.Add(tagline);

        var language = Theme.MakeCombo(130);
        foreach (var (code, native) in L.Languages)
            language.Items.Add(native);
        language.SelectedIndex = Array.FindIndex(L.Languages, l => l.Code == L.Current);
        var languageLabel = Theme.MakeLabel(L.T("Language"), Theme.Small, Theme.TextMuted);
        _tips.SetToolTip(language, L.T("Language"));
        // Right-aligns the language picker 26 px from the edge and puts its label 8 px to its
        // left. The tagline's width is capped to stop 16 px short of the label, with a floor of
        // 100 px. Example: header 1000 wide, combo 130 → combo at 844; a 70 px label sits at 766;
        // tagline max width 724.
        System.Action placeHeader = () =>
        {
            language.Location = new System.Drawing.Point(_header.Width - language.Width - 26, 34);
            languageLabel.Location = new System.Drawing.Point(language.Left - languageLabel.Width - 8, 38);
            tagline.MaximumSize = new System.Drawing.Size(
                Math.Max(100, languageLabel.Left - 26 - 16), 0);
        };
        _header.Resize += (_, _) => placeHeader();
        // Runs once now so the controls are placed before the first resize.
        placeHeader();
        // Attached after SelectedIndex is set at startup, so that initial selection does not close
        // the window.
        language.SelectedIndexChanged += (_, _) =>
        {
            var code = L.Languages[language.SelectedIndex].Code;
            // Reselecting the language already in use leaves the window open.
            if (code == L.Current) return;
            L.Save(code);
            LanguageChanged = true;
            // Close is deferred with BeginInvoke so the form is not torn down while this combo's
            // own event is still running.
            BeginInvoke(new System.Action(Close));
        };

        _header.Controls.Add(languageLabel);
        _header.Controls.Add(language);
    }

    private void BuildStatus()
    {
        // UseMnemonic is off so an '&' in copied text shows literally; AutoEllipsis trims long
        // copied text to fit the bar.
        _status = new System.Windows.Forms.Label
        {
            Dock = System.Windows.Forms.DockStyle.Bottom,
            Height = 28,
            BackColor = Theme.Surface,
            ForeColor = Theme.TextMuted,
            Font = Theme.Small,
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
            Padding = new System.Windows.Forms.Padding(14, 0, 0, 0),
            UseMnemonic = false,
            AutoEllipsis = true,
            Text = L.T("Ready"),
        };
    }

    private void BuildMain()
    {
        // A top-down flow with no wrapping and AutoScroll gives one vertical, scrollable column of
        // cards. The flow panel does not stretch its children, so LayoutCardWidths sets their
        // widths.
        _main = new System.Windows.Forms.FlowLayoutPanel
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
            BackColor = Theme.Background,
            FlowDirection = System.Windows.Forms.FlowDirection.TopDown,
            WrapContents = false,
            AutoScroll = true,
            Padding = new System.Windows.Forms.Padding(22, 18, 22, 4),
        };

        BuildInputCard();

        _words = new ResultCard(Theme.Words);
        _amount = new ResultCard(Theme.Words);
        _roman = new ResultCard(Theme.Digits);
        _binary = new ResultCard(Theme.Digits);
        _octal = new ResultCard(Theme.Digits);
        _hex = new ResultCard(Theme.Digits);

        // 2–36 is the range that digits 0–9 plus the 26 letters can cover; the starting value
        // comes from the saved settings.
        _radix = new System.Windows.Forms.NumericUpDown
        {
            Minimum = 2, Maximum = 36, Value = _settings.Radix,
            Width = 56, BackColor = Theme.SurfaceHigh, ForeColor = Theme.Text,
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle,
            Font = Theme.Body, TextAlign = System.Windows.Forms.HorizontalAlignment.Center,
        };
        _tips.SetToolTip(_radix, L.T("BaseTip"));
        _radix.ValueChanged += (_, _) =>
        {
            // Keep the base across runs — the settings file carries it between sessions.
            _settings.Radix = (int)_radix.Value;
            _settings.Save();
            UpdateResults();
        };

        // The radix spinner is handed to this card as its extra control, so DoLayout places it
        // beside the card's title.
        _anyBase = new ResultCard(Theme.Digits, _radix);  // radix: built just above

        // These five titles stay fixed; the words and amount titles change with the chosen
        // language and currency, so UpdateResults sets them on every pass.
        _anyBase.SetTitle(L.T("CardBase"));

        _roman.SetTitle(L.T("CardRoman"));
        _binary.SetTitle(L.T("CardBinary"));
        _octal.SetTitle(L.T("CardOctal"));
        _hex.SetTitle(L.T("CardHex"));

        foreach (var card in new[] { _words, _amount, _roman, _binary, _octal, _hex, _anyBase })
        {
            card.CopyRequested += CopyText;
            card.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            _main.Controls.Add(card);
        }
        _main.Resize += (_, _) => LayoutCardWidths();
        // Re-stretch the cards on every layout pass of the list.
        _main.Layout += (_, e) => { if (e.AffectedControl == _main) LayoutCardWidths(); };
    }

    private void BuildInputCard()
    {
        // 220 is only a starting height; LayoutInputCard resizes the card to fit its content.
        _inputCard = new CardPanel { Height = 220, Margin = new System.Windows.Forms.Padding(0, 0, 0, 14) };

        _inputTitle = Theme.MakeLabel(L.T("InputTitle"), Theme.Section, Theme.Text);
        _inputHint = Theme.MakeLabel(L.T("InputHint", Example), Theme.Small, Theme.TextMuted);

        _input = new System.Windows.Forms.TextBox
        {
            Font = Theme.Input,
            BackColor = Theme.SurfaceHigh,
            ForeColor = Theme.Text,
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle,
        };
        // Every keystroke triggers a full refresh; this handler only has work to do after the
        // input's text is set in the constructor.
        _input.TextChanged += (_, _) => UpdateResults();

        _readAs = Theme.MakeLabel("", Theme.Body, Theme.TextMuted);

        _spellInLabel = Theme.MakeLabel(L.T("SpellIn"), Theme.Small, Theme.TextMuted);
        _spellIn = Theme.MakeCombo(190);
        foreach (var lang in Speller.Languages)
            _spellIn.Items.Add(lang.NativeName);
        // Without a saved spelling language, the UI's current language code is tried;
        // IndexOfLanguage falls back to the first entry if neither matches.
        _spellIn.SelectedIndex = IndexOfLanguage(_settings.SpellLanguage ?? L.Current);
        _tips.SetToolTip(_spellIn, L.T("SpellInTip"));
        _tips.SetToolTip(_spellInLabel, L.T("SpellInTip"));

        _currencyLabel = Theme.MakeLabel(L.T("Currency"), Theme.Small, Theme.TextMuted);
        _currency = Theme.MakeCombo(220);
        foreach (var c in Speller.Currencies)
            _currency.Items.Add($"{c.Code} — {c.Name}");
        _currency.SelectedIndex = IndexOfCurrency(_settings.Currency ?? RegionCurrency());

        _styleLabel = Theme.MakeLabel(L.T("Style"), Theme.Small, Theme.TextMuted);
        _style = Theme.MakeCombo(170);
        _style.Items.Add(L.T("StyleWords"));
        _style.Items.Add(L.T("StyleCheque"));
        // Index 1 is the cheque style; the order of the two Items.Add calls above must match this
        // mapping.
        _style.SelectedIndex = _settings.ChequeStyle ? 1 : 0;

        // Remember the spelling, currency and style across launches.
        _spellIn.SelectedIndexChanged += (_, _) => { _settings.SpellLanguage = SpellLanguage;   _settings.Save(); UpdateResults(); };
        _currency.SelectedIndexChanged += (_, _) => { _settings.Currency = CurrencyCode;        _settings.Save(); UpdateResults(); };
        _style.SelectedIndexChanged += (_, _) => { _settings.ChequeStyle = _style.SelectedIndex == 1; _settings.Save(); UpdateResults(); };

        _inputCard.Controls.AddRange(new System.Windows.Forms.Control[]
        {
            _inputTitle, _inputHint, _input, _readAs,
            _spellInLabel, _spellIn, _currencyLabel, _currency, _styleLabel, _style,
        });
        _inputCard.Resize += (_, _) => LayoutInputCard();
        _main.Controls.Add(_inputCard);
    }

    /// <summary>
    /// Places the input card's controls, wrapping the pickers onto further rows
    /// when the card is too narrow, and sizes the card to fit them.
    /// </summary>
    private void LayoutInputCard()
    {
        if (_layingOut) return;
        _layingOut = true;
        try
        {
            int left = 20;
            // Content width is the card width less 20 px on each side, but never below 200.
            int width = Math.Max(200, _inputCard.Width - 40);
            _inputTitle.Location = new System.Drawing.Point(left, 16);
            _inputHint.MaximumSize = new System.Drawing.Size(width, 0);
            _inputHint.Location = new System.Drawing.Point(left, _inputTitle.Bottom + 4);
            // The text box takes its preferred height for the input font rather than a fixed one.
            _input.SetBounds(left, _inputHint.Bottom + 10, width, _input.PreferredHeight);
            _readAs.MaximumSize = new System.Drawing.Size(width, 0);
            _readAs.Location = new System.Drawing.Point(left, _input.Bottom + 6);

            int x = left;
            int y = _readAs.Bottom + 14;
            int row = 0;
            // Places each label-above-combo pair left to right and starts a new row when the next
            // pair would pass the right edge. The x > left test keeps a pair on its row when it is
            // the first one there, even if it is wider than the card. Example: width 500, combos
            // 190/220/170 with narrower labels → x goes 20, 234, 478; 478+170 > 520, so the style
            // pair wraps to x 20.
            foreach (var (label, combo) in new[]
                     { (_spellInLabel, _spellIn), (_currencyLabel, _currency), (_styleLabel, _style) })
            {
                int itemWidth = Math.Max(combo.Width, label.PreferredWidth);
                if (x > left && x + itemWidth > left + width)
                {
                    x = left;
                    // The next row starts 10 px below the tallest pair of the row just finished.
                    y += row + 10;
                    row = 0;
                }
                label.Location = new System.Drawing.Point(x, y);
                combo.Location = new System.Drawing.Point(x, y + label.PreferredHeight + 3);
                row = Math.Max(row, label.PreferredHeight + 3 + combo.Height);
                x += itemWidth + 24;
            }
            // The card's height follows its last row, plus a 20 px bottom margin.
            _inputCard.Height = y + row + 20;
        }
        finally
        {
            _layingOut = false;
        }
    }

    private void ShowReady()
    {
        _status.ForeColor = Theme.TextMuted;
        _status.Text = L.T("Ready");
    }

    /// <summary>
    /// A selection of −1 is clamped to 0, so with nothing selected these properties read the first
    /// language or currency.
    /// </summary>
    private string SpellLanguage => Speller.Languages[Math.Max(0, _spellIn.SelectedIndex)].Code;
    private string SpellLanguageName => Speller.Languages[Math.Max(0, _spellIn.SelectedIndex)].NativeName;
    private string CurrencyCode => Speller.Currencies[Math.Max(0, _currency.SelectedIndex)].Code;

    private static int IndexOfLanguage(string code)
    {
        var all = Speller.Languages;
        for (int i = 0; i < all.Count; i++)
        {
            // Codes match case-insensitively; an unknown or missing code gives index 0.
            if (string.Equals(all[i].Code, code, StringComparison.OrdinalIgnoreCase))
                return i;
        }
        return 0;
    }

    private static int IndexOfCurrency(string code)
    {
        var all = Speller.Currencies;
        for (int i = 0; i < all.Count; i++)
        {
            if (string.Equals(all[i].Code, code, StringComparison.OrdinalIgnoreCase))
                return i;
        }
        return 0;
    }

    /// <summary>ISO code of the Windows region's currency, if Spell supports it.</summary>
    private static string RegionCurrency()
    {
        try
        {
            var code = System.Globalization.RegionInfo.CurrentRegion.ISOCurrencySymbol;
            // The region's currency is used only if Speller can find it; otherwise the method
            // returns "USD".
            if (Speller.FindCurrency(code) != null)
                return code;
        }
        catch
        {
            // Not every platform/region reports one.
        }
        return "USD";
    }

    /// <summary>
    /// Reads the number from the input and refreshes the input lines and every
    /// result card.
    /// </summary>
    private void UpdateResults()
    {
        if (_words == null) return;  // very first pass runs before every card exists
        _words.SetTitle(L.T("CardWords", SpellLanguageName));
        _amount.SetTitle(L.T("CardAmount", CurrencyCode));

        var cards = new[] { _words, _amount, _roman, _binary, _octal, _hex, _anyBase };
        var text = _input.Text;

        // Blank or whitespace-only input resets the "read as" line and puts the same empty-input
        // message on every card.
        if (string.IsNullOrWhiteSpace(text))
        {
            _readAs.Text = "";
            foreach (var c in cards) c.SetMessage(L.T("Empty"));
            LayoutInputCard();
            return;
        }

        // A failed parse, or a success with no value, is shown in the danger colour and leaves a
        // dash on every card.
        if (!NumberInput.TryParse(text, Culture, out var parsed) || parsed == null)
        {
            _readAs.ForeColor = Theme.Danger;
            _readAs.Text = L.T("NotANumber", Example);
            foreach (var c in cards) c.SetMessage("—");
            // Each branch re-lays the input card, because the new "read as" text can wrap to a
            // different height.
            LayoutInputCard();
            return;
        }

        // Up to ten decimals, with trailing zeros dropped; for example, 1250.5 shows as "1,250.5"
        // under en-US.
        var quantity = parsed.Value.ToString("#,0.##########", Culture);
        _readAs.ForeColor = Theme.TextMuted;
        _readAs.Text = parsed.Kind switch
        {
            NumberInputKind.Roman => L.T("ReadRoman", quantity),
            NumberInputKind.Binary => L.T("ReadBinary", quantity),
            NumberInputKind.Octal => L.T("ReadOctal", quantity),
            NumberInputKind.Hexadecimal => L.T("ReadHex", quantity),
            _ => L.T("ReadDecimal", quantity),
        };
        LayoutInputCard();
        // The limit named in this message is long.MaxValue, formatted with the culture's group
        // separators.
        var tooLarge = L.T("TooLarge", long.MaxValue.ToString("#,0", Culture));

        // 1. Spelled out in the chosen language.
        var basesMessage = parsed.IsWhole ? tooLarge : L.T("WholeOnly");
        string language = SpellLanguage;
        if (!parsed.IsWhole) _words.SetMessage(L.T("WholeOnlyWords"));
        else if (!parsed.FitsInt64) _words.SetMessage(tooLarge);
        else
        {
            // Only whole values that fit in Int64 reach this cast, so nothing is truncated.
            _words.SetValue(Speller.ToWords((long)parsed.Value, language));
        }

        // 2. The same amount spelled as money.
        try
        {
            // Style index 1 (cheque) maps to the Fraction money style and index 0 to Words.
            var money = _style.SelectedIndex == 1
                ? CurrencyStyle.Fraction
                : CurrencyStyle.Words;
            // The decimal value is passed as is; when Speller rejects it with
            // ArgumentOutOfRangeException, the card shows the too-large message.
            _amount.SetValue(Speller.ToCurrencyWords(parsed.Value, CurrencyCode, language, money));
        }
        catch (ArgumentOutOfRangeException)
        {
            _amount.SetMessage(tooLarge);
        }

        // 3. Roman numeral — whole numbers 1–3999 only.
        if (!parsed.IsWhole) _roman.SetMessage(L.T("WholeOnly"));
        else if (parsed.Value < 1 || parsed.Value > 3999)
            _roman.SetMessage(L.T("RomanRange", 1.ToString("#,0", Culture), 3999.ToString("#,0", Culture)));
        else _roman.SetValue(RomanNumerals.ToRoman((int)parsed.Value));

        // 4-6. Binary, octal, hexadecimal.
        if (!parsed.FitsInt64)
        {
            // The any-base card goes with these three, since it also needs an Int64.
            foreach (var c in new[] { _binary, _octal, _hex, _anyBase }) c.SetMessage(basesMessage);
        }
        else
        {
            long n = (long)parsed.Value;
            var bin = NumberBases.ToBinary(n);
            // The card shows the grouped form, while the copy button gets the plain string from
            // ToBinary; octal and hexadecimal follow the same pattern.
            _binary.SetValue(NumberBases.Group(bin, 4), bin);
            var oct = NumberBases.ToOctal(n);
            _octal.SetValue(NumberBases.Group(oct, 3), oct);
            var hex = NumberBases.ToHex(n);
            _hex.SetValue(NumberBases.Group(hex, 4), hex);

            // Reads the spinner on each refresh, so the card follows both the number and the
            // chosen radix.
            _anyBase.SetValue(NumberBases.ToBase(n, (int)_radix.Value));
        }
    }

    private void CopyText(string text)
    {
        try
        {
            System.Windows.Forms.Clipboard.SetText(text);
            _status.ForeColor = Theme.AccentLight;
            _status.Text = L.T("Copied", text);
            // Stop then Start restarts the three-second countdown, so a quick second copy keeps
            // the status message up for its full time.
            _statusTimer.Stop();
            _statusTimer.Start();
        }
        catch
        {
            // Clipboard can be busy; the copy is skipped silently.
        }
    }

    // ===================================================================

    /// <summary>A panel that paints double-buffered and redraws on every resize.</summary>
    private class DoubleBufferedPanel : System.Windows.Forms.Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
            // ResizeRedraw repaints the whole panel on resize, so right-aligned painting never
            // leaves stale pixels.
            ResizeRedraw = true;
        }
    }

    private void LayoutCardWidths()
    {
        // Every control in the list takes the client width less the 22+22 px padding, at least
        // 300; for example, a client width of 1000 gives 956.
        int width = Math.Max(300, _main.ClientSize.Width - _main.Padding.Horizontal);
        foreach (System.Windows.Forms.Control c in _main.Controls)
            c.Width = width;
    }

    // ===================================================================

    /// <summary>A surface-coloured panel that paints its own rounded border.</summary>
    private class CardPanel : DoubleBufferedPanel
    {
        public CardPanel() { BackColor = Theme.Surface; }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border starts at 0.5 so the one-pixel pen falls on pixel centres. Width − 1 and
            // Height − 1 keep the right and bottom edges inside the panel. The corner radius is
            // 10.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using var pen = new System.Drawing.Pen(Theme.Border);
            using var path = Theme.RoundedRect(new System.Drawing.RectangleF(0.5f, 0.5f, Width - 1, Height - 1), 10);
            e.Graphics.DrawPath(pen, path);
        }
    }

    /// <summary>A card: title + a large value line + copy button.</summary>
    private sealed class ResultCard : CardPanel
    {
        private readonly System.Windows.Forms.Label _title;
        private readonly System.Windows.Forms.Label _value;
        private readonly System.Windows.Forms.Button _copy;
        private readonly System.Windows.Forms.Control? _extra;
        private readonly System.Drawing.Font _valueFont;
        /// <summary>
        /// Stops DoLayout from recursing when it sets Height, which raises OnResize.
        /// </summary>
        private bool _layingOut;

        /// <summary>Raised when the user copies; argument is the copied text.</summary>
        public event Action<string>? CopyRequested;
        /// <summary>
        /// An empty string means there is nothing to copy; the copy click does nothing while it is
        /// empty.
        /// </summary>
        private string _copyText = "";

        public ResultCard(System.Drawing.Font valueFont, System.Windows.Forms.Control? extra = null)
        {
            _valueFont = valueFont;
            _extra = extra;
            _title = Theme.MakeLabel("", Theme.BodyBold, Theme.TextMuted);
            _value = Theme.MakeLabel("", valueFont, Theme.Text);
            _copy = Theme.MakeButton(L.T("Copy"), false);
            _copy.Size = new System.Drawing.Size(Theme.ButtonWidth(_copy, 80), 30);
            _copy.Click += (_, _) =>
            {
                // CopyRequested is raised only when the last call was SetValue.
                if (_copyText.Length > 0) CopyRequested?.Invoke(_copyText);
            };

            Controls.Add(_title);
            Controls.Add(_value);
            Controls.Add(_copy);
            if (extra != null) Controls.Add(extra);
            Height = 96;
        }

        public void SetTitle(string title)
        {
            // UpdateResults sets titles on every keystroke; an unchanged title returns here and
            // skips a relayout.
            if (_title.Text == title) return;
            _title.Text = title;
            DoLayout();
        }

        public void SetValue(string text, string? copy = null)
        {
            // Restores the card's own font and colour, which SetMessage may have replaced.
            _value.Font = _valueFont;
            _value.ForeColor = Theme.Text;
            _value.Text = text;
            // Without a separate copy string, the displayed text is what gets copied.
            _copyText = copy ?? text;
            _copy.Enabled = true;
            DoLayout();
        }

        public void SetMessage(string message)
        {
            _value.Font = Theme.Note;
            _value.ForeColor = Theme.TextMuted;
            _value.Text = message;
            _copyText = "";
            // A message is never copyable; the button stays disabled until the next SetValue.
            _copy.Enabled = false;
            DoLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            DoLayout();
        }

        /// <summary>Anchors the copy button top-right, letting the title and value wrap beside/below it.</summary>
        private void DoLayout()
        {
            // Also returns early if a resize reaches here before the constructor has assigned
            // _copy.
            if (_layingOut || _copy == null) return;
            _layingOut = true;
            try
            {
                // The copy button sits 16 px from the right edge and 12 px from the top.
                _copy.Location = new System.Drawing.Point(Width - 16 - _copy.Width, 12);
                _title.MaximumSize = new System.Drawing.Size(
                    Math.Max(60, _copy.Left - 20 - 16 - (_extra == null ? 0 : _extra.Width + 10)), 0);
                _title.Location = new System.Drawing.Point(20, 18);

                if (_extra != null)
                    _extra.Location = new System.Drawing.Point(_title.Right + 10, 14);

                // The value starts 6 px below whichever is lowest of the button, the title and the
                // extra control.
                int yValue = Math.Max(_copy.Bottom, Math.Max(_title.Bottom, _extra?.Bottom ?? 0)) + 6;
                _value.MaximumSize = new System.Drawing.Size(Math.Max(100, Width - 40), 0);
                _value.Location = new System.Drawing.Point(18, yValue);

                // The card's height follows the wrapped value, plus a 16 px bottom margin.
                Height = _value.Bottom + 16;
            }
            finally
            {
                _layingOut = false;
            }
        }
    }
}
